using System.Collections.Generic;
using Mitevex.Core;

namespace MitevexAppStart
{
    /// <summary>
    /// The app's texts from a plain English string table; a key not in the table is shown as is.
    /// </summary>
    public class StringTableTranslator : ITranslateService
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "farmMap", "Farm map" },
            { "synchronizing", "Synchronizing..." },
            { "noVehicles", "No vehicles" },
            { "notAvailable", "Not available" }
        };

        public string Translate(string baseString)
        {
            return baseString != null && Texts.TryGetValue(baseString, out var text) ? text : baseString;
        }
    }
}
