// Stand-in for the closed card format of the display maker's card SDK (CyleTo2): the card's
// objects are kept as JSON of this stand-in's own classes in "shared/CyleTo2.card.json" under the
// card folder.
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CyleTo2
{
    public static class CNHV2CardFile
    {
        public const string FileName = "CyleTo2.card.json";

        /// <summary>Rates and readings may be NaN or infinite, as on a card.</summary>
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };

        public static string GetPath(string cardFolder)
        {
            return Path.Combine(cardFolder, "shared", FileName);
        }

        /// <summary>The card stored in the folder, or null when it holds none.</summary>
        public static CNHV2Card Load(string cardFolder)
        {
            var path = GetPath(cardFolder);
            return File.Exists(path) ? JsonSerializer.Deserialize<CNHV2Card>(File.ReadAllText(path), Options) : null;
        }

        public static void Save(CNHV2Card card, string cardFolder)
        {
            var path = GetPath(cardFolder);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(card, Options));
        }

        /// <summary>A deep copy of a card object.</summary>
        public static T Clone<T>(T item)
        {
            return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(item, Options), Options);
        }
    }
}
