/*
 * Shared contract for note filters: subclasses supply option count, enum, labels and default;
 * selection holds the chosen index.
 */
using System;

namespace Mitevex.Core.CRM
{
    public abstract class CRMNotesFilter
    {
        public int selection = 0;

        public abstract int OptionsCount();

        public abstract Enum GetOptions();

        public abstract string GetReadableString(int filterOption);

        public abstract int GetDefaultOption();
    }
}
