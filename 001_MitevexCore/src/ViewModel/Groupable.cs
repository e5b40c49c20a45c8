using System;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Attribute decorator to help identify what property of a searchable item to group by
    /// </summary>
    [System.AttributeUsageAttribute(System.AttributeTargets.Field | System.AttributeTargets.Property)]
    public class Groupable : Attribute
    {
        /// <summary>
        /// Only DisplayName is set by the constructor; TypeName stays null because nothing here
        /// assigns it.
        /// </summary>
        public string DisplayName { get; private set; }
        public string TypeName { get; private set; }
        
        public Groupable(string displayName)
        {
            this.DisplayName = displayName;
        }
    }
}
