// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the JSON file that keeps a card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    /// <summary>
    /// The file &lt;card&gt;/&lt;profile&gt;/RCD/Card.json that keeps one profile's CardDocument.
    /// </summary>
    public class CardFile
    {
        public const string FileName = "Card.json";

        public CardFile(string cardPath, string profileName)
        {
            CardPath = cardPath;
            ProfileName = profileName;
        }

        public string CardPath { get; private set; }

        public string ProfileName { get; private set; }

        public string ProfileFolder
        {
            get { return Path.Combine(CardPath, ProfileName); }
        }

        public string FilePath
        {
            get { return Path.Combine(ProfileFolder, "RCD", FileName); }
        }

        public static JsonSerializerSettings SerializerSettings
        {
            get
            {
                var settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto,
                    PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                    Formatting = Formatting.Indented
                };
                settings.Converters.Add(new RepresentationJsonConverter());
                return settings;
            }
        }

        /// <summary>
        /// The profile's content; an empty document when the file does not exist yet.
        /// </summary>
        public CardDocument Load()
        {
            if (!File.Exists(FilePath)) return new CardDocument();
            var document = JsonConvert.DeserializeObject<CardDocument>(File.ReadAllText(FilePath), SerializerSettings);
            foreach (var log in document.LogStreams.OfType<LogStream>())
                log.CardPath = Path.Combine(ProfileFolder, "RCD", "Logs", log.Name ?? log.ID.ToString());
            return document;
        }

        public void Save(CardDocument document)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(document, SerializerSettings));
        }
    }
}
