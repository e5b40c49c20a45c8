/*
 * Gives each object a short, file-safe name that is unique among entries of the same type under
 * the same parent, and caches it so the same object and parent get the same name back.
 * GetUniqueName looks up a cached entry by object reference and parent id; on a miss it collects
 * the names already taken for that type and parent, then cleans and, if needed, numbers the new
 * name. Clear drops every assigned name, so later calls may hand them out again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    internal class JDObjectNameMap
    {
        /// <summary>
        /// Upper bound for generated names, including any numeric suffix.
        /// </summary>
        private const int JD_MAX_NAME_LENGTH = 20;

        public void Clear()
        {
            _names.Clear();
        }

        public string GetUniqueName(Type type, BaseObject obj, BaseObject parent = null)
        {
            return GetUniqueName(type, obj, obj.Name, parent?.Guid);
        }

        public string GetUniqueName(Type type, object obj, string name, Guid? parent = null)
        {
            // Objects are compared by reference, and the type is not part of this cache key.
            var jdObjName = _names.FirstOrDefault(o =>
                o.Object == obj &&
                o.Parent == parent);

            if (jdObjName == null)
            {
                jdObjName = AddUniqueName(type, obj, name, parent);
                _names.Add(jdObjName);
            }

            return jdObjName.UniqueName;
        }

        private JDObjectName AddUniqueName(Type type, object obj, string name, Guid? parent)
        {
            // Deferred query over _names; it is enumerated by the collision loop before the new
            // entry is added.
            var names = _names
                .Where(o =>
                    o.Type == type &&
                    o.Parent == parent)
                .Select(o => o.UniqueName);

            return new JDObjectName
            {
                Type = type,
                Object = obj,
                Parent = parent,
                UniqueName = GetUniqueValidName(names, name)
            };
        }

        private string GetUniqueValidName(IEnumerable<string> names, string name)
        {
            name = name.Trim();
            name = name.Replace('"', '_');
            name = name.Replace('*', '_');
            name = name.Replace('/', '_');
            name = name.Replace(':', '_');
            name = name.Replace('<', '_');
            name = name.Replace('>', '_');
            name = name.Replace('?', '_');
            name = name.Replace('\\', '_');
            name = name.Replace('|', '_');

            // For "North Field Section 12B" (23 chars), the first candidate is its first 20 chars,
            // trimmed to "North Field Section".
            var length = Math.Min(name.Length, JD_MAX_NAME_LENGTH);
            var newName = name.Substring(0, length).Trim();
            var i = 1;
            // On collision, _1, _2 and so on are appended to the full cleaned name, cut so the
            // total stays at 20: a taken "North Field Section" becomes "North Field Sectio_1".
            while(names.Any(n => n == newName))
            {
                newName = name;
                var suffix = "_" + i;
                if(newName.Length + suffix.Length > JD_MAX_NAME_LENGTH)
                {
                    newName = newName
                        .Substring(0, JD_MAX_NAME_LENGTH - suffix.Length);
                }
                newName = newName + suffix;
                i++;
            }

            return newName;
        }

        private List<JDObjectName> _names = new List<JDObjectName>();

        /// <summary>
        /// Cache entry tying an object and parent to its assigned name; Type scopes the uniqueness
        /// check.
        /// </summary>
        private class JDObjectName
        {
            public Type Type { get; set; }
            public object Object { get; set; }
            public Guid? Parent { get; set; }
            public string UniqueName { get; set; }
        }
    }
}
