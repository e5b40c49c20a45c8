// Stand-in for the host's COM class FODM.foProperties, which can't be had: a keyed property bag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MapShots.COM.FODM;

namespace FODM
{
    /// <summary>
    /// A property bag in the order the keys were created; keys match ignoring case.
    /// </summary>
    [ProgId("FODM.foProperties")]
    public class foProperties : IfoProperties
    {
        private List<foProperty> _items = new List<foProperty>();

        public IfoProperty this[string key]
        {
            get { return _items.Find(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// A key that is already there keeps its entry, which takes the new name and value.
        /// </summary>
        public IfoProperty Create(string key, string name, string value)
        {
            var property = (foProperty)this[key];
            if (property == null)
            {
                property = new foProperty(key, name, value);
                _items.Add(property);
            }
            else
            {
                property.Name = name;
                property.Value = value;
            }
            return property;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
