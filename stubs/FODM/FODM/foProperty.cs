// Stand-in for the host's COM class behind FODM.foProperties, which can't be had: one entry of the bag.
using System.Security;
using MapShots.COM.FODM;

namespace FODM
{
    /// <summary>
    /// One keyed entry of a foProperties bag.
    /// </summary>
    public class foProperty : IfoProperty
    {
        public foProperty(string key, string name, string value)
        {
            Key = key;
            Name = name;
            Value = value;
        }

        public string Key { get; private set; }
        public string Name { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Writes &lt;Property&gt;&lt;Key/&gt;&lt;Name/&gt;&lt;Value/&gt;&lt;/Property&gt; with the text escaped.
        /// </summary>
        public string ExportXML(string indent)
        {
            return indent + "<Property><Key>" + SecurityElement.Escape(Key) + "</Key><Name>" + SecurityElement.Escape(Name ?? "")
                + "</Name><Value>" + SecurityElement.Escape(Value ?? "") + "</Value></Property>";
        }
    }
}
