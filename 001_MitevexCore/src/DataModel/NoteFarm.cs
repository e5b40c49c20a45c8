/*
 * Maps NoteFarm rows that link an ntf_not_id to an ntf_frm_id. It reads those links by link id, by
 * farm or by note, and the note lookups return just the first link.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class NoteFarm : IDataModel
    {
        #region members

        #endregion

        #region properties
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int ntf_not_id { get; set; }

        public int ntf_frm_id { get; set; }

        public int ntf_id { get; set; }

        #endregion

        #region methods
        public IDataModel Get(int id)
        {
            // Returns null when no link has this ntf_id.
            return Database.Instance.Query<NoteFarm>("select * from NoteFarm where ntf_id = ?", id).FirstOrDefault();
        }

        public static List<NoteFarm> GetByFarm(int farmId)
        {
            return Database.Instance.Query<NoteFarm>("select * from NoteFarm where ntf_frm_id = ?", farmId);
        }

        /// <summary>
        /// Returns the first link for the note, or null when the list is null or empty; any further
        /// links for the same note are ignored.
        /// </summary>
        public static NoteFarm GetByNoteId(int noteId)
        {
            List<NoteFarm> noteFarm = Database.Instance.Query<NoteFarm>("select * from NoteFarm where ntf_not_id = ?", noteId);
            if (noteFarm == null || noteFarm.Count <= 0)
                return null;
            else
                return noteFarm[0];
        }

        /// <summary>
        /// Selects only ntf_frm_id, so the other properties of the mapped objects stay at their
        /// defaults. Only that column is read back, from the first row, or null when none is found.
        /// </summary>
        public static int? GetFarmIdByNoteId(int noteId)
        {
            List<NoteFarm> noteFarm = Database.Instance.Query<NoteFarm>("select ntf_frm_id from NoteFarm where ntf_not_id = ?", noteId);

            if (noteFarm != null && noteFarm.Count > 0)
                return noteFarm[0].ntf_frm_id;
            else
                return null;
        }

        public void Insert()
        {
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            Database.Instance.Update(this);
        }

        public void Delete()
        {
            Database.Instance.Delete(this);
        }
        #endregion
    }
}
