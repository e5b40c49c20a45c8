/*
 * Signals a file with several session contexts, storing its path in the message and under the same
 * Data key, filePath.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Exceptions
{
    public class MultipleSessionContextException : Exception
    {
        public MultipleSessionContextException(string logFilePath) : base($"File {logFilePath} has multiple session contexts") { Data["filePath"] = logFilePath; }
    }
}
