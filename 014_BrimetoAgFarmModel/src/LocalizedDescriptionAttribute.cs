/*
 * Description attribute whose text comes from a static property on a resource type. The property
 * is found by name when the attribute is built and read on each Description request.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Brimeto.Ag.FarmModel
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private PropertyInfo _nameProperty;

        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType)
        {
            this._nameProperty = resourceType.GetProperty(resourceKey,
                BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

            // A missing property fails as soon as the attribute is instantiated, not on first
            // read.
            if (_nameProperty == null)
            {
                throw new ArgumentException("Description not found?");
            }
        }

        public override string Description
        {
            get
            {
                return (string)_nameProperty.GetValue(null, null);
            }
        }
    }
}
