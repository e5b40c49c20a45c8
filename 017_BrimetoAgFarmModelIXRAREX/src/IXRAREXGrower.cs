/*
 * Holds a grower's SUID and name, copied either from a CyleTo2 grower or given directly when the
 * card has no matching grower record.
 */
namespace Brimeto.Ag.FarmModel.IXRAREX
{
    /// <summary>
    /// IXRAREX styled grower.
    /// </summary>
    public class IXRAREXGrower
    {
        public IXRAREXGrower(CyleTo2.ICNHV2Grower grower)
        {
            SUID = grower.SUID;
            Name = grower.Name;
        }

        public IXRAREXGrower(string suid, string name)
        {
            SUID = suid;
            Name = name;
        }

        public string SUID { get; private set; }
        public string Name { get; private set; }
    }
}
