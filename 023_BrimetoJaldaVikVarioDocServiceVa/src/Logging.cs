/*
 * Writes a readable trace of each VarioDoc service request and response. The trace is made of
 * quoted name/value lines and brace-wrapped blocks, indented two spaces per level. Each
 * per-operation method opens a block with Log(name), emits fields through Log(name, data) or the
 * shared helpers for authentication, jobs, tractors and transfer results, and closes the block
 * with Log(). The indent counter is shared static state, so each opening call must be matched by
 * exactly one closing call, in order. Output happens only while a debugger is attached, and it
 * goes to the console, the debugger output and a timestamped file.
 */
using System;
using System.Diagnostics;
using System.IO;


namespace Brimeto.JaldaVik.VarioDoc.Service.VarioDocService
{
    public static class Logging
    {
        /// <summary>
        /// Runs once, before the class is first used. Static field initializers run before this
        /// body, so m_FilePath already holds the directory here. If no debugger is attached at that
        /// moment, the file is never opened and m_FileStream stays null.
        /// </summary>
        static Logging()
        {
            if(Debugger.IsAttached)
            {
                DateTime utc = DateTime.UtcNow;
                // Fixed-width, zero-padded UTC parts make the file names sort chronologically; for
                // example, a month of 3 and a day of 9 become "0309".
                string strTimestamp = string.Format("{0:d4}{1:d2}{2:d2}_{3:d2}{4:d2}{5:d2}",utc.Year, utc.Month, utc.Day, utc.Hour, utc.Minute, utc.Second);
                string strPath = string.Format("VarioDoc.{0}.json",strTimestamp);
                // The directory is created first, and only then is the combined path stored back
                // into the same field. From here on, m_FilePath names the file rather than the
                // folder.
                Directory.CreateDirectory(m_FilePath);
                m_FilePath = Path.Combine(m_FilePath, strPath);

                // Opened in append mode, so a second run started within the same second adds to
                // the existing file instead of replacing it.
                m_FileStream = new StreamWriter(m_FilePath, true);
            }
        }

        public static void LogCancelJobRequest(authentication auth, string jobId)
        {
            Logging.Log("CancelJobRequest");

            // The "o" format gives the round-trip ISO 8601 form, which every Timestamp entry in
            // the request and response methods uses.
            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);
            Logging.Log("JobId", jobId);

            Logging.Log();
        }

        public static void LogCancelJobResponse(int responseCode)
        {
            Logging.Log("CancelJobResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.Log("ResponseCode", responseCode.ToString());

            Logging.Log();
        }

        public static void LogCheckAuthenticationRequest(authentication auth)
        {
            Logging.Log("CheckAuthenticationRequest");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);

            Logging.Log();
        }

        public static void LogCheckAuthenticationResponse(bool bResult)
        {
            Logging.Log("CheckAuthenticationResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.Log("Authenticated", bResult.ToString());

            Logging.Log();
        }

        public static void LogDeleteResultsRequest(authentication auth, string[] jobIds)
        {
            Logging.Log("DeleteResultsRequest");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);

            // The id list gets its own nested block, so two closing calls follow: the first closes
            // the array and the second closes the request.
            Logging.Log("JobIdArray");
            if(jobIds != null)
            {
                foreach(string id in jobIds)
                    Logging.Log("JobId", id);
            }
            // Closes JobIdArray; a null array still produces an empty pair of braces.
            Logging.Log();

            Logging.Log();
        }

        public static void LogDeleteResultsResponse(int responseCode)
        {
            Logging.Log("DeleteResultsResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.Log("ResponseCode", responseCode.ToString());

            Logging.Log();
        }

        public static void LogGetJobStateRequest(authentication auth, string jobId)
        {
            Logging.Log("GetJobStateRequest");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);
            Logging.Log("JobId", jobId);

            Logging.Log();
        }

        public static void LogGetJobStateResponse(transferState[] transferStates)
        {
            Logging.Log("GetJobStateResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            // Unlike the tractor and id arrays, transfer states are written straight into the
            // response block, with no array wrapper around them.
            if(transferStates != null)
            {
                foreach(transferState ts in transferStates)
                    Logging.LogTransferState(ts);
            }

            Logging.Log();
        }

        public static void LogGetResultsRequest(authentication auth)
        {
            Logging.Log("GetResultsRequest");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);

            Logging.Log();
        }

        public static void LogGetResultsResponse(job[] jobs)
        {
            Logging.Log("GetResultsResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            if(jobs != null)
            {
                foreach(job j in jobs)
                    Logging.LogJob(j);
            }

            Logging.Log();
        }

        public static void LogGetTractorsRequest(authentication auth)
        {
            Logging.Log("GetTractorsRequest");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);

            Logging.Log();
        }

        public static void LogGetTractorsResponse(tractorInfo[] tractors)
        {
            Logging.Log("GetTractorsResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            // A null tractor array still writes an empty TractorInfoArray block, so the two
            // closing calls below always balance.
            Logging.Log("TractorInfoArray");
            if(tractors != null)
            {
                foreach(tractorInfo ti in tractors)
                    Logging.LogTractorInfo(ti);
            }
            Logging.Log();

            Logging.Log();
        }

        public static void LogSendJobRequest(authentication auth, job j, string[] tractorIds)
        {
            Logging.Log("SendJobRequest");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);
            Logging.LogJob(j);
            Logging.Log("TractorIdArray");
            if(tractorIds != null)
            {
                foreach(string tt in tractorIds)
                    Logging.Log("TractorId", tt);
            }

            Logging.Log();

            Logging.Log();
        }

        public static void LogSendJobResponse(transferResult transferResult)
        {
            Logging.Log("SendJobResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogTransferResult(transferResult);

            Logging.Log();
        }

        public static void LogSendJobAllRequest(authentication auth, job j)
        {
            Logging.Log("SendJobAllRequest");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogAuthentication(auth);
            Logging.LogJob(j);

            Logging.Log();
        }

        public static void LogSendJobAllResponse(transferResult transferResult)
        {
            Logging.Log("SendJobAllResponse");

            Logging.Log("Timestamp", DateTime.UtcNow.ToString("o"));
            Logging.LogTransferResult(transferResult);

            Logging.Log();
        }

        public static void LogAuthentication(authentication auth)
        {
            // A null argument writes nothing at all, which keeps the caller's open and close calls
            // balanced; the other helpers follow the same rule.
            if(auth != null)
            {
                Logging.Log("Authentication");

                Logging.Log("Username", auth.user);
                // Any non-empty password is masked with asterisks. A null or empty one is passed
                // through, and Log then writes it as the invalid marker.
                Logging.Log("Password", string.IsNullOrEmpty(auth.password) ? auth.password : "********");

                Logging.Log();
            }
        }

        public static void LogJob(job j)
        {
            if(j != null)
            {
                Logging.Log("Job");

                Logging.Log("JobId", j.id);
                Logging.Log("ContentType", j.contentType);
                // Only a placeholder is written for the payload, so the job's binary content never
                // reaches the trace.
                Logging.Log("Data", "--- Binary Data ---");

                Logging.Log();
            }
        }

        public static void LogTractorInfo(tractorInfo ti)
        {
            if(ti != null)
            {
                Logging.Log("TractorInfo");

                Logging.Log("TractorId", ti.tractorId);
                Logging.Log("Timestamp", ti.timestampLastSeen.ToString());
                Logging.Log("HasTimestamp", ti.timestampLastSeenSpecified.ToString());
                Logging.Log("IsActive", ti.active.ToString());

                Logging.Log();
            }
        }

        public static void LogTransferResult(transferResult tr)
        {
            if(tr != null)
            {
                Logging.Log("TransferResult");

                Logging.Log("JobId", tr.id);
                Logging.Log("IsSuccessful", tr.success.ToString());
                Logging.Log("ErrorCode", tr.errorCode.ToString());

                Logging.Log();
            }
        }

        public static void LogTransferState(transferState ts)
        {
            if(ts != null)
            {
                Logging.Log("TransferState");

                Logging.Log("TractorId", ts.tractorId);
                Logging.Log("State", ts.state.ToString());
                Logging.Log("Progress", ts.progress.ToString());
                Logging.Log("LastSeen", ts.timestampLastSeen.ToString());
                Logging.Log("HasLastSeen", ts.timestampLastSeenSpecified.ToString());
                Logging.Log("TimeDone", ts.timestampDone.ToString());
                Logging.Log("HasTimeDone", ts.timestampDoneSpecified.ToString());

                Logging.Log();
            }
        }

        public static void Log(string name, string data)
        {
            // Null or empty names and values are replaced with m_InvalidValue, so every line keeps
            // the "name" : "value" shape.
            name = !string.IsNullOrEmpty(name) ? name : m_InvalidValue;
            data = !string.IsNullOrEmpty(data) ? data : m_InvalidValue;
            string strLine = string.Format("\"{0}\" : \"{1}\"", name, data);
            Logging.WriteLine(strLine);
        }

        public static void Log(string name)
        {
            // Writes the header line and the opening brace at the current depth, then deepens the
            // indent for the block's contents; only Log() undoes this.
            name = !string.IsNullOrWhiteSpace(name) ? name : m_InvalidValue;
            string strLine = string.Format("\"{0}\" : ", name);
            Logging.WriteLine(strLine);
            Logging.WriteLine("{");
            ++m_indent;
        }

        public static void Log()
        {
            // The indent is lowered before writing, so the closing brace lines up with its opening
            // brace. For example, a block opened at depth 1 has its contents at depth 2 and its
            // "}" back at depth 1.
            --m_indent;
            Logging.WriteLine("}");
        }

        public static void WriteLine(string value = "", bool bTabbed = false)
        {
            // An empty value, including the default, is written as the invalid marker rather than
            // as a blank line.
            value = !string.IsNullOrEmpty(value) ? value : m_InvalidValue;
            Logging.Write(value + System.Environment.NewLine, bTabbed);
        }

        public static void Write(string value, bool bTabbed = false)
        {
            // Any exception raised while writing is swallowed, so a logging failure never reaches
            // the service call that triggered it.
            try
            {
                // The debugger is checked on every write, not only when the class starts up.
                if(System.Diagnostics.Debugger.IsAttached)
                {
                    string str = Logging.GetWhitespace() + value;
                    System.Console.Write(str);
                    System.Diagnostics.Debugger.Log(0, "DEBUG", str);
                    m_FileStream.Write(str);
                    // Flushing after each write keeps the file complete up to the last entry, even
                    // if the process ends abruptly.
                    m_FileStream.Flush();
                }
            }
            catch(System.Exception)
            {
            }
        }

        public static string GetWhitespace()
        {
            // Two spaces per nesting level; for example, depth 3 gives six spaces.
            return new string(' ', m_indent * 2);
        }

        /// <summary>
        /// Starts as the log directory; the static constructor overwrites it with the full file
        /// path.
        /// </summary>
        public static string m_FilePath = @"C:\farmproj\logs\VarioDoc\";
        /// <summary>
        /// Marker written in place of null or empty names, values and lines.
        /// </summary>
        public static string m_InvalidValue = "<invalid>";

        /// <summary>
        /// Assigned only in the static constructor, and null if no debugger was attached at that
        /// time.
        /// </summary>
        public static readonly StreamWriter m_FileStream;
        /// <summary>
        /// Current nesting depth, raised by Log(name) and lowered by Log().
        /// </summary>
        public static int m_indent = 0;
    }
}
