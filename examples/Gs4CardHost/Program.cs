/*
 * Drives the display-card plug-in from a console. It prints the plug-in's name and version and
 * whether the folder is a supported card. It then prints the card's item tree with detail counts
 * and attempts a full import, which is expected to be refused for lack of a licence. Finally it
 * builds the card model itself, serialises the first log's session context and first chunk with
 * protobuf-net, and feeds both byte arrays to the blob importer. The GPS positions of every
 * session that import yields are printed, and the exit code is 1 only when the card holds no log.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;

namespace Gs4CardHost
{
    /// <summary>
    /// Plays the host of the display-card plug-in: probes a card folder, browses its raw tree with
    /// the details of each item, imports its logs (refused: no licence is held) and imports one
    /// log from memory through the blob importer.
    /// Usage: Gs4CardHost [cardFolder]; the default is the small card shipped beside the program.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The default card is resolved against the program's own directory, not the working
            // directory, so it is found wherever the program is started from.
            string cardFolder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "card");
            var plugin = new Plugin();
            Console.WriteLine("Plug-in {0} {1}", plugin.PluginName, plugin.PluginVersion);
            Console.WriteLine("SupportsDatacard({0}): {1}", cardFolder, plugin.SupportsDatacard(cardFolder));

            // Result blocks until the task ends; a failed task surfaces as an AggregateException
            // and ends the program.
            foreach (var item in plugin.GetCardModelItems(cardFolder).Result)
            {
                Print(plugin, item, "  ");
            }

            // Only the licence exception is caught here; any other import failure propagates out
            // of Main.
            try
            {
                plugin.Import(cardFolder);
            }
            catch (LicenseRequiredException e)
            {
                Console.WriteLine("Import refused, no licence for: {0}", e.Message);
            }

            // FirstOrDefault yields null for a card with no log files, which ends the run with
            // exit code 1.
            var logFile = new CardModelFactory().Create(cardFolder).LogFiles.FirstOrDefault();
            if (logFile == null)
            {
                Console.WriteLine("No log on the card.");
                return 1;
            }

            // Only the first time-space chunk is imported; First throws if the log has none.
            var dataModel = new BinaryMessageImporter().Import(ToBytes(logFile.SessionContext), ToBytes(logFile.TimeSpaceChunks.First()));
            foreach (var objectModel in dataModel.ObjectModels.Cast<RallaRia.CommonDataFramework.ObjectModel.ObjectModel>())
            {
                foreach (var documentation in objectModel.Documentation)
                {
                    foreach (var session in documentation.GetSessions())
                    {
                        Console.WriteLine("Session {0} from {1} {2}, started {3:u}", session.Id, session.SourceType, session.SourceSerialNumber, session.StartTime);
                        foreach (var gps in session.EquipmentModel.GPSUnits)
                        {
                            foreach (var location in gps.Stream.DataItems)
                            {
                                // {1,6} right-aligns the elapsed time in six characters, so 1500
                                // prints as "  1500"; F9 keeps nine decimals of each coordinate.
                                Console.WriteLine("  GPS {0} at {1,6} ms: {2:F9}, {3:F9}", gps.Id, location.SessionElapsedTime, location.Location.Point.Latitude, location.Location.Point.Longitude);
                            }
                        }
                    }
                }
            }

            return 0;
        }

        private static void Print(Plugin plugin, CardModelItem item, string indent)
        {
            var details = plugin.GetDetails(item).Result;
            // Only details that implement ICollection get a count; null fails the is test too, so
            // such items print with no suffix, e.g. a list of 3 gives " (3 entries)".
            var count = details is ICollection ? string.Format(" ({0} entries)", ((ICollection)details).Count) : string.Empty;
            Console.WriteLine("{0}{1} {2}{3}", indent, item.Type, item.Name ?? item.Id, count);
            // A null Children list is treated as empty; each level of recursion indents two more
            // spaces.
            foreach (var child in item.Children ?? Enumerable.Empty<CardModelItem>())
            {
                Print(plugin, child, indent + "  ");
            }
        }

        private static byte[] ToBytes<T>(T message)
        {
            using (var stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, message);
                // ToArray copies the whole buffer regardless of the stream position and runs
                // before the using block disposes the stream.
                return stream.ToArray();
            }
        }
    }
}
