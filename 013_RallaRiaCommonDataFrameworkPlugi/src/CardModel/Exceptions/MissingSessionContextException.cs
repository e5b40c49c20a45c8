/*
 * Signals a file that has no session context, storing its path in the message and under Data key
 * filePath.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Exceptions
{
    public class MissingSessionContextException : Exception
    {
        public MissingSessionContextException(string filePath) : base($"File {filePath} is missing session context.") { Data["filePath"] = filePath; }
    }
}
