/*
 * Log entry carrying a StatusCode, file name, message text and an Exception.
 */
using System;

namespace Brimeto.Ag.FarmModel
{
    public class LogMessage
    {
        public StatusCode StatusCode { get; set; }

        public string FileName { get; set; }

        public string Message { get; set; }

        public Exception Exception { get; set; }
    }
}
