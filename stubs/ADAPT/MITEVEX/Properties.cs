// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.MITEVEX
{
    using System.Collections.Generic;

    /// <summary>
    /// Named settings handed to a plug-in.
    /// </summary>
    public class Properties
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        public void SetProperty(string name, string value)
        {
            _properties[name] = value;
        }

        /// <summary>
        /// The value of the named setting, or null when it is not set.
        /// </summary>
        public string GetProperty(string name)
        {
            string value;
            return _properties.TryGetValue(name, out value) ? value : null;
        }

        public IReadOnlyDictionary<string, string> GetAllProperties()
        {
            return _properties;
        }
    }
}
