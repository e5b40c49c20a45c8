/*
 * Gives MessageDDI an extension method that returns the enum member cast to its ushort number.
 */
using AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    internal static class MessageDDIHelper
    {
        public static ushort GetValue(this MessageDDI messageDDI)
        {
            return (ushort)messageDDI;
        }
    }
}
