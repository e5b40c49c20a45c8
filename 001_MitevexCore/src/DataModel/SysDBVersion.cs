/*
 * Records the schema version of the system database as a single row keyed by Id 1, which the
 * constructor sets. RetreiveVersion returns the stored row, or the caller's fresh object with
 * Version 0 when no row exists.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class SysDBVersion : ISystemModel
    {
        [PrimaryKey]
        public int Id {get; set;}
        public int Version {get; set;}
        public DateTime PatchedTime {get; set;}
        public SysDBVersion()
        {
            this.Id = 1;
        }

        public SysDBVersion RetreiveVersion()
        {
            var result = Database.SystemInstance.Query<SysDBVersion>("Select * from SysDBVersion");
            if (result.Count == 0)
            {
                return this;
            }
            else
            {
                return result[0];
            }
        }

        /// <summary>
        /// Stamps the new version with the current local time. It then inserts if the table is
        /// empty, or otherwise updates the row keyed 1.
        /// </summary>
        public void SaveVersion(int Version)
        {
            var result = Database.SystemInstance.Query<SysDBVersion>("Select * from SysDBVersion");
            this.Version = Version;
            this.PatchedTime = DateTime.Now;
            if (result.Count == 0)
            {
                Database.SystemInstance.Insert(this);
            }
            else
            {
                Database.SystemInstance.Update(this);
            }
        }
    }
}
