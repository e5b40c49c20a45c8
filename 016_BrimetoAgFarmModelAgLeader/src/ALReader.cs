/*
 * Scans a directory tree, or a single path, for .agdata export files and reads each one with the
 * AgLeader VersaComponent file reader. For each file it registers one entry per distinct field and
 * harvest-type operation found in the log data, plus one entry per field that has pattern or
 * headlands data. ValidateFolder creates the shared ALFolderReader and ValidateFile opens, reads
 * and logs each file. ValidateFile then hands the same file reader to ValidateLogFiles and
 * ValidatePatternFiles, which append ALLogFile and ALPatternFile entries to the folder reader's
 * Files collection. Read errors and exceptions are written to DebugLog instead of being thrown.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using global::AgLeader.VersaComponent;
    using global::AgLeader.VersaComponent.BaseTypes;

    public class ALReader : IReader
    {
        /// <summary>
        /// The reader is created before any file is read, whether root is a directory or a single
        /// file; a path that does not exist gives null. If an exception stops the scan, the entries
        /// added before it are still returned.
        /// </summary>
        public IFolderReader ValidateFolder(string root)
        {
            ALFolderReader alFolderReader = null;
            try
            {
                DebugLog.Log($"Validate folder.");
                if (Directory.Exists(root))
                {
                    alFolderReader = new ALFolderReader();
                    // The search is recursive, so exports in nested subfolders are included, and
                    // every file found adds its entries to the same reader.
                    IEnumerable<string> files = Directory.EnumerateFiles(root, "*.agdata", SearchOption.AllDirectories);
                    foreach (string file in files)
                    {
                        ValidateFile(alFolderReader, file);
                    }
                }
                else
                {
                    // A path that is a file is read as a single export file; a missing path
                    // gives no reader.
                    if (File.Exists(root))
                    {
                        alFolderReader = new ALFolderReader();
                    }
                    // When root does not exist, alFolderReader is still null here; ValidateFile
                    // then fails its File.Exists check, logs the path as invalid and touches
                    // nothing, so null is returned. An existing file without the .agdata extension
                    // gives an empty reader.
                    ValidateFile(alFolderReader, root);
                }
            }
            catch (CanceledException)
            {
            }
            catch (Exception ex)
            {
                // Any other exception is only logged, so the caller gets whatever reader was built
                // so far instead of an exception.
                DebugLog.Log($"[Exception]: {ex}");
            }

            return alFolderReader;
        }

        /// <summary>
        /// Returns true only when the file exists, ends in .agdata in any letter case, ReadFile
        /// succeeds and ReadSuccessful is set. The log and pattern entries are added whatever that
        /// result is.
        /// </summary>
        static bool ValidateFile(ALFolderReader alFolderReader, string fileName)
        {
            bool retVal = false;

            if (File.Exists(fileName) && fileName.EndsWith(".agdata", StringComparison.InvariantCultureIgnoreCase))
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (var alFileReader = new AgLVFileReader(fileStream))
                    {
                        // A newly constructed CancellationToken can never be cancelled, so this
                        // read cannot be stopped from here.
                        retVal = alFileReader != null &&
                                 alFileReader.ReadFile(new CancellationToken(), default(AgLVTemporaryDirectory)) &&
                                 alFileReader.ReadSuccessful;

                        // The error list is logged on success and on failure alike.
                        foreach (AgLVErrorItem errorItem in alFileReader.ReadFileErrorList)
                        {
                            DebugLog.Log($"[AgLeader] type={errorItem.ErrorType} value={errorItem.ErrorStr}");
                        }

                        ValidateLogFiles(alFolderReader, fileName, alFileReader);
                        ValidatePatternFiles(alFolderReader, fileName, alFileReader);

                        alFileReader.Close();
                        fileStream.Close();
                    }
                }
            }
            else
            {
                DebugLog.Log($"Invalid file.");
                DebugLog.Log($"\t{fileName}");
            }

            return retVal;
        }

        static void ValidateLogFiles(
            ALFolderReader folderReader,
            string fileName,
            AgLVFileReader alFileReader)
        {
            // Flattens log files into groups, contexts and then data streams, and keeps the
            // streams whose operation type is in the listed harvest-related set and that link to a
            // Field object. Each kept stream is reduced to its field ID and operation type.
            // Distinct compares anonymous types by value, so two streams harvesting the same field
            // from different contexts give one entry.
            var yieldStreams =
                alFileReader.LogFileList.SelectMany(
                        logFile => logFile.LogGroupList,
                        (logFile, logGroup) => new { logFile, logGroup })
                    .SelectMany(
                        b => b.logGroup.LogContextList,
                        (b, logContext) => new { b, logContext })
                    .SelectMany(
                        b => b.logContext.LogDataStreamList,
                        (b, logDataStream) => new { b, logDataStream })
                    .Where(
                        b => b.logDataStream.OperationType == AgLVOperationType.agl_oper_harvesting ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Clean ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Screen ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Grain ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Tailings ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Overload ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Wash ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Spot ||
                             b.logDataStream.OperationType == AgLVOperationType.OT_Par_10_9)
                    .Select(b => new { b, field = b.logDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Field) })
                    .Where(b => b.field != null)
                    .Select(b => new { FieldId = b.field.ObjectID, b.b.logDataStream.OperationType })
                    .Distinct();

            foreach (var item in yieldStreams)
            {
                var alLogFile = new ALLogFile(fileName, alFileReader, item.FieldId, item.OperationType);
                folderReader.Files.Add(alLogFile);
            }
        }

        static void ValidatePatternFiles(
            ALFolderReader folderReader,
            string fileName,
            AgLVFileReader alFileReader)
        {
            // Field IDs from pattern files and from headlands files are merged and Union drops
            // duplicates, so pattern IDs {1,2} and headlands IDs {2,3} give entries for 1, 2 and
            // 3.
            var patternFiles = alFileReader.PatternFileList.Select(pf => pf.FieldID).Distinct();
            var missingPatterns = alFileReader.HeadlandsFileList.Select(hf => hf.FieldID).Distinct();
            var patternIds = patternFiles.Union(missingPatterns).Distinct();

            foreach (var patternId in patternIds)
            {
                var alPatternFile = new ALPatternFile(fileName, alFileReader, patternId);
                folderReader.Files.Add(alPatternFile);
            }
        }
    }
}
