/*
 * Defines the five sort options for CRM notes. Each enum position is an int index that
 * GetReadableString maps to a translated label, and nullable start and end dates go with the
 * CreationDate option.
 */
using System;

namespace Mitevex.Core.CRM
{
    public class CRMSortFilter : CRMNotesFilter
    {
        public enum Options
        {
            Outstanding,
            Upcoming,
            Completed,
            CreationDate,
            All
        }

        /// <summary>
        /// Both dates are nullable and start as null; nothing in this class sets or reads them.
        /// </summary>
        public DateTime? creationFilterStartDate;
        public DateTime? creationFilterEndDate;

        public override int OptionsCount()
        {
            return Enum.GetNames(typeof(Options)).Length;
        }
        
        public override Enum GetOptions()
        {
            return Options.Outstanding;
        }

        public override string GetReadableString(int filterOption)
        {
            string retVal = string.Empty;

            // Indexes map by position, from 0 Outstanding to 4 All; any other int yields an empty
            // string. All uses the allCategories key rather than all.
            switch((Options)filterOption)
            {
                case Options.Outstanding:
                    retVal = CommonExtensionMethods.CoreTranslate("outstanding");
                    break;
                case Options.Upcoming:
                    retVal = CommonExtensionMethods.CoreTranslate("upcoming");
                    break;
                case Options.Completed:
                    retVal = CommonExtensionMethods.CoreTranslate("completed");
                    break;
                case Options.CreationDate:
                    retVal = CommonExtensionMethods.CoreTranslate("creationDate");
                    break;
                case Options.All:
                    retVal = CommonExtensionMethods.CoreTranslate("allCategories");
                    break;
            }

            return retVal;
        }

        public override int GetDefaultOption()
        {
            // Outstanding is 0, which matches the inherited selection field's starting value.
            return (int)Options.Outstanding;
        }
    }
}
