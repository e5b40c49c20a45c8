/*
 * Describes one system-database patch: a target version plus an SQL string, a code action, or
 * both. The patch list and the last patch number come from SystemDBPatches. ApplyPatch runs the
 * SQL first and then the action. Only after both succeed does it record the patch's DBVersion
 * through the SysDBVersion passed in.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.DatabasePatches;

namespace Mitevex.Core.DataModel
{
    public class SysDBPatch :ISystemModel
    {
        [PrimaryKey]
        public int Id {get; private set;}
        public int DBVersion {get; set;}
        public DateTime patchDate {get; set;}
        public string PatchQueryString {get; set;}
        /// <summary>
        /// This is a public field rather than a property, so it lives only in memory and is not
        /// among the columns written to the table.
        /// </summary>
        public Action patchAction;

        public SysDBPatch() {}
        public SysDBPatch(int Id, int DBVersion, DateTime patchDate, string queryString)
        {
            this.Id = Id;
            this.DBVersion = DBVersion;
            this.patchDate = patchDate;
            this.PatchQueryString = queryString;
        }
            
        /// <summary>
        /// Use this constructor for patches that need code instead of SQL. PatchQueryString stays
        /// null, so ApplyPatch skips the query step.
        /// </summary>
        public SysDBPatch(int Id, int DBVersion, DateTime patchDate, Action patchAction)
        {
            this.Id = Id;
            this.DBVersion = DBVersion;
            this.patchDate = patchDate;
            this.patchAction = patchAction;
        }

        public static int GetLastPatchNum()
        {
            return SystemDBPatches.GetLastPatchNumber();
        }
            
        public static List<SysDBPatch> GetAllRelevantPatches(int DBVersion)
        {
            return SystemDBPatches.GetPatches(DBVersion);
        }

        /// <summary>
        /// The version is saved only when the patch ran without throwing. On failure the error text
        /// is saved as an ErrorLog and the stored version stays unchanged, so the patch is tried
        /// again the next time.
        /// </summary>
        public void ApplyPatch(SysDBVersion version)
        {
            bool committed = false;
            try
            {
                //attempt to run patch query
                if (!string.IsNullOrWhiteSpace(PatchQueryString))
                {
                    // A blank or whitespace-only query is skipped, so an action-only patch runs
                    // without an empty Execute call.
                    Database.SystemInstance.Execute(PatchQueryString);
                }
                if (patchAction != null)
                {
                    patchAction();
                }

                committed = true;
            }
            catch (Exception ex)
            {
                ErrorLog log = new ErrorLog();
                log.ErrorMessage = "Patch " + version + " could not be applied: " + ex.Message;
                log.ErrorTime = DateTime.Now;
                log.StackTrace = ex.StackTrace;
                log.Insert();
            }
            if (committed)
            {
                version.SaveVersion(this.DBVersion);
            }

        }
    }
}
