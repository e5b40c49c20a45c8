/*
 * Defines a three-way creator filter for CRM notes. Each enum value's int position is the option
 * index: GetReadableString turns it into a translated label, OptionsCount counts the enum names
 * (three), and GetDefaultOption picks AssignedToMe.
 */
using System;

namespace Mitevex.Core.CRM
{
    public class CRMCreatorFilter : CRMNotesFilter
    {
        public enum Options
        {
            CreatedByMe,
            AssignedToMe,
            All
        }

        public override int OptionsCount()
        {
            return Enum.GetNames(typeof(Options)).Length;
        }

        public override Enum GetOptions()
        {
            return Options.CreatedByMe;
        }

        public override string GetReadableString(int filterOption)
        {
            string retVal = string.Empty;

            // Any int outside 0 to 2 casts to the enum without error but matches no case, so the
            // label stays an empty string.
            switch ((Options)filterOption)
            {
                case Options.CreatedByMe:
                    retVal = CommonExtensionMethods.CoreTranslate("icreated");
                    break;
                case Options.AssignedToMe:
                    retVal = CommonExtensionMethods.CoreTranslate("assignedtome");
                    break;
                case Options.All:
                    retVal = CommonExtensionMethods.CoreTranslate("all");
                    break;
            }

            return retVal;
        }

        public override int GetDefaultOption()
        {
            // AssignedToMe is 1, so this default differs from the inherited selection field's
            // starting value of 0 (CreatedByMe).
            return (int)Options.AssignedToMe;
        }
    }
}
