/*
 * Finds a card's data folder and lazily lists its log files. The constructor makes sure the path
 * ends in "JD-Data". The first read of LogFiles scans the "log" subfolder through the injected
 * IFileSystem, and the result is cached after that.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public class CardModel : ICardModel
    {
        private readonly IFileSystem _fileSystem;
        /// <summary>
        /// Null until LogFiles is first read. After that the same list is returned, so log files
        /// added later are never picked up.
        /// </summary>
        private List<ILogFile> _logs;

        public string CardPath { get; private set; }

        public IEnumerable<ILogFile> LogFiles
        {
            get { return _logs ?? (_logs = CreateLogs()); }
        }

        public CardModel(string cardPath) : this(cardPath, new FileSystem())
        {
        }

        /// <summary>
        /// For "C:\card", CardPath becomes "C:\card\JD-Data". A path that ends in a separator, such
        /// as "C:\card\JD-Data\", gets a second JD-Data segment.
        /// </summary>
        public CardModel(string cardPath, IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
            //Normalize the path so that it ends with the subdirectory "JD-Data"
            CardPath = cardPath.EndsWith("JD-Data") ? cardPath : Path.Combine(cardPath, "JD-Data");
        }

        private List<ILogFile> CreateLogs()
        {
            if (!_fileSystem.DirectoryExists(Path.Combine(CardPath, "log")))
            {
                return new List<ILogFile>();
            }

            // Searches every subfolder for "*.jdl" and wraps each path in a LogFile; no file is
            // opened here.
            return _fileSystem.GetFiles(Path.Combine(CardPath, "log"), "*.jdl", SearchOption.AllDirectories)
                .Select(f => new LogFile(f))
                .ToList<ILogFile>();
        }
    }
}
