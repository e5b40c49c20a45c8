/*
 * Marks a class for FODDDescriptions to list, and its key, name, description and data filter are
 * copied into that entry. The key is what Find compares string lookups against.
 */
namespace BraviTor
{
    using MapShots.COM.FODM;
    using System;

    internal class FODMDescriptionAttribute : Attribute
    {
        public FODMDescriptionAttribute(string key, string name, string description, FODM_DataFilters dataFilter)
        {
            this.Key = key;
            this.Name = name;
            this.Description = description;
            this.DataFilter = dataFilter;
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public FODM_DataFilters DataFilter { get; set; }
    }
}
