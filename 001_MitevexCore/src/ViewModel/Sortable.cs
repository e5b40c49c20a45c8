/*
 * Marks a property as sortable and attaches a display name, which the constructor stores.
 */
using Mitevex.Core.ViewModel;
using System;

namespace Mitevex.Core.ViewModel
{
    [AttributeUsageAttribute(AttributeTargets.Property)]
    public class Sortable : Attribute
    {
        public string DisplayName { get; private set; }
        public string TypeName { get; private set; }

        public Sortable(string displayName)
        {
            this.DisplayName = displayName;
        }
    }
}
