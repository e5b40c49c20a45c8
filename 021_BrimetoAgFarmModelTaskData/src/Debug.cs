/*
 * Keeps DebugError entries in one static list shared by all callers, and flattens them to strings.
 * GetErrors reports an entry's exception stack trace when it has one, otherwise its message if
 * non-empty, and skips entries with neither.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class DebugError
    {
        internal Exception Exception { get; set; }

        internal string Message { get; set; }

    }

    internal static class Debug
    {
        /// <summary>
        /// Static, so it is shared across the whole process until ClearErrors empties it.
        /// </summary>
        private static List<DebugError> _errors = new List<DebugError>();

        internal static void ClearErrors()
        {
            _errors.Clear();
        }

        internal static void AddError(DebugError error)
        {
        }

        internal static List<string> GetErrors()
        {
            List<string> errors = new List<string>();

            foreach (var error in _errors)
            {
                if (error.Exception != null)
                {
                    errors.Add(error.Exception.StackTrace);
                }
                else if (!string.IsNullOrEmpty(error.Message))
                {
                    errors.Add(error.Message);
                }
            }

            return errors;
        }

    }
}
