using System;
using System.Linq;
using Brimeto.Ag.FarmModel;

namespace FarmModelHost
{
    /// <summary>
    /// Plays the desktop host of the farm-model readers and writers: it validates a folder with
    /// each registered IReader, reads it into a Summary through the IFolderReader, prints what the
    /// Summary holds, and writes a Summary with a named IWriter.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Every format of the solution, one line each: its name, its reader and its writer (null
        /// where the part has none). A new part adds its line here and its project to the csproj.
        /// </summary>
        public static readonly (string Name, Func<IReader> Reader, Func<IWriter> Writer)[] Formats =
        {
            ("Raven", () => new Brimeto.Ag.FarmModel.Raven.RavenReader(), null),
            ("TMX", () => new Brimeto.Ag.FarmModel.TMX.TMXReader(), () => new Brimeto.Ag.FarmModel.TMX.TMXWriter()),
            ("TaskData", () => new Brimeto.Ag.FarmModel.TaskData.TaskDataReader(), () => new Brimeto.Ag.FarmModel.TaskData.TaskDataWriter()),
            ("AgLeader", () => new Brimeto.Ag.FarmModel.AgLeader.ALReader(), () => new Brimeto.Ag.FarmModel.AgLeader.ALWriter()),
            ("IXRAREX", () => new Brimeto.Ag.FarmModel.IXRAREX.IXRAREXReader(), () => new Brimeto.Ag.FarmModel.IXRAREX.IXRAREXWriter()),
            ("JD", () => new Brimeto.Ag.FarmModel.RallaRia.JDReader(), () => new Brimeto.Ag.FarmModel.RallaRia.JDWriter()),
            ("JDGs4", null, () => new Brimeto.Ag.FarmModel.RallaRia.JDGs4Writer()),
            ("ADAPT", () => new Brimeto.Ag.FarmModel.ADAPT.AdaptReader(), () => new Brimeto.Ag.FarmModel.ADAPT.AdaptWriter()),
        };

        public static int Main(string[] args)
        {
            // A desktop host runs in its program folder, where the ADAPT writer looks for its plug-ins.
            if (args.Length >= 2) args[1] = System.IO.Path.GetFullPath(args[1]);
            if (args.Length >= 4 && args[0] == "write") args[3] = System.IO.Path.GetFullPath(args[3]);
            System.IO.Directory.SetCurrentDirectory(AppContext.BaseDirectory);

            if (args.Length >= 2 && args[0] == "read")
            {
                foreach (var format in Formats.Where(f => f.Reader != null))
                {
                    var summary = Read(format.Reader(), args[1], args.Length > 2 ? args[2] : string.Empty);
                    if (summary != null)
                        Print(format.Name, summary);
                }
                return 0;
            }

            if (args.Length >= 4 && args[0] == "write")
            {
                var writerFormat = Formats.FirstOrDefault(f => f.Writer != null && string.Equals(f.Name, args[2], StringComparison.OrdinalIgnoreCase));
                if (writerFormat.Name == null)
                {
                    Console.Error.WriteLine("No writer named " + args[2] + "; writers: " + string.Join(", ", Formats.Where(f => f.Writer != null).Select(f => f.Name)));
                    return 2;
                }

                var context = args.Length > 4 ? args[4] : string.Empty;
                var summary = Formats.Where(f => f.Reader != null).Select(f => Read(f.Reader(), args[1], context)).FirstOrDefault(s => s != null);
                if (summary == null)
                {
                    Console.Error.WriteLine("No reader found anything in " + args[1]);
                    return 1;
                }

                var writer = writerFormat.Writer();
                writer.Application = "FarmModelHost";
                writer.ApplicationVersion = "1.0";
                writer.Context = context;
                try
                {
                    writer.WriteFiles(summary, args[3]);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(writerFormat.Name + " refused: " + e.Message);
                    return 1;
                }
                Console.WriteLine("Written with " + writerFormat.Name + " to " + args[3]);
                return 0;
            }

            Console.Error.WriteLine("usage: read <folder> [context] | write <folder> <writer> <out> [context]");
            return 2;
        }

        /// <summary>
        /// Validates the folder with the reader and reads it; null when the reader refuses the
        /// folder or finds nothing. The context is handed on as given (the host's is never null).
        /// </summary>
        public static Summary Read(IReader reader, string folder, string context)
        {
            // A reader refuses a folder that is not of its format by returning null or throwing.
            // A reader that takes a context before validating (e.g. "Vault Import") gets it here.
            reader.GetType().GetProperty("Context")?.SetValue(reader, context);
            IFolderReader folderReader;
            var summary = new Summary();
            try
            {
                folderReader = reader.ValidateFolder(folder);
                if (folderReader == null)
                    return null;

                folderReader.Context = context;
                folderReader.ReadFiles(summary);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(reader.GetType().Name + " refused the folder: " + e.Message);
                return null;
            }

            var found = folderReader.Files.Count + summary.Clients.Count + summary.Farms.Count + summary.Fields.Count + summary.Tasks.Count +
                summary.Products.Count + summary.WorkOrders.Count + summary.RxMaps.Count + summary.LogMessages.Count;
            return found > 0 ? summary : null;
        }

        private static void Print(string format, Summary summary)
        {
            var sessions = summary.Tasks.SelectMany(t => t.Sessions).ToList();
            Console.WriteLine(format + ":");
            Console.WriteLine("  clients: " + Names(summary.Clients.Select(c => c.Name)));
            Console.WriteLine("  farms: " + Names(summary.Farms.Select(f => f.Name)));
            Console.WriteLine("  fields: " + Names(summary.Fields.Select(f => f.Name)));
            Console.WriteLine("  tasks: " + Names(summary.Tasks.Select(t => t.Name + " (" + t.Type + ")")));
            Console.WriteLine("  sessions: " + sessions.Count);
            Console.WriteLine("  samples: " + sessions.SelectMany(s => s.DataSets).Sum(d => d.Samples.Count));
            Console.WriteLine("  products: " + Names(summary.Products.Select(p => p.Name)));
            Console.WriteLine("  work orders: " + Names(summary.WorkOrders.Select(w => w.Name)));
            Console.WriteLine("  prescriptions: " + Names(summary.RxMaps.Select(r => r.Name)));
            Console.WriteLine("  errors: " + Names(summary.LogMessages.Select(m => m.StatusCode + " " + m.Message)));
        }

        private static string Names(System.Collections.Generic.IEnumerable<string> names)
        {
            var list = names.ToList();
            return list.Count + (list.Count > 0 ? " (" + string.Join("; ", list) + ")" : "");
        }
    }
}
