// Stand-in for the licensed class factory of the display maker's card SDK (CyleTo2). The real
// factory creates its card objects only for a valid licence key; this stand-in holds no key and
// refuses every one, the way the component answers an unlicensed caller (CLASS_E_NOTLICENSED).
using System.Runtime.InteropServices;

namespace CyleTo2
{
    public static class CNHV2ClassFactory
    {
        /// <summary>The HRESULT of a COM class that is not licensed for the caller.</summary>
        public const int CLASS_E_NOTLICENSED = unchecked((int)0x80040112);

        public static void CreateInstanceLic(string license, ref ICNHV2Card card)
        {
            throw Refuse();
        }

        public static void CreateInstanceLic(string license, ref ICNHV2SetupCard card)
        {
            throw Refuse();
        }

        private static COMException Refuse()
        {
            return new COMException("CyleTo2: the licence key was refused; no card object was created.", CLASS_E_NOTLICENSED);
        }
    }
}
