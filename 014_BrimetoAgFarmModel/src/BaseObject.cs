/*
 * Base for keyed model objects. Key is set only in the constructor and alone defines identity: ==,
 * !=, Equals and GetHashCode use Key and ignore Name, Guid and every other field. Properties
 * starts as an empty list of name/value pairs.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class BaseObject
    {
        public BaseObject(string key)
        {
            Key = key;
            Properties = new List<KeyValuePair<string, object>>();
        }

        [System.ComponentModel.DataAnnotations.Key, 
         System.ComponentModel.DataAnnotations.Required]
        public string Key { get; private set; }

        public string Name { get; set; }

        public string XREF { get; set; }

        public Guid? Guid { get; set; }

        public DateTime? UpdatedUTC { get; set; }

        public List<KeyValuePair<string, object>> Properties { get; set; }

        public static bool operator ==(BaseObject lhs, BaseObject rhs)
        {
            // Casting to object keeps the null checks from recursing into this operator; two nulls
            // compare equal, one null does not.
            if ((object)lhs == null || (object)rhs == null)
            {
                return (object)lhs == (object)rhs;
            }

            return (lhs.Key == rhs.Key);
        }

        public static bool operator !=(BaseObject lhs, BaseObject rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            return ((obj is BaseObject) && (((BaseObject)obj).Key == this.Key));

        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }
    }
}
