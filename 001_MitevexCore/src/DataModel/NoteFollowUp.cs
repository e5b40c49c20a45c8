/*
 * Maps NoteFollowUp rows, each with a status, an assigned nfu_user_id and a completed date for a
 * note. It lists them per note, optionally narrowed to one user and to status 0.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class NoteFollowUp : IDataModel
    {
        #region members

        #endregion

        #region properties
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int nfu_id { get; set; }

        public int nfu_not_id { get; set; }

        public DateTime? nfu_completed_date { get; set; }

        public int? nfu_status { get; set; }

        public int? nfu_user_id { get; set; }

        public string nfu_comments { get; set; }
        #endregion

        #region methods
        public IDataModel Get(int id)
        {
            // Returns null when no follow-up has this nfu_id.
            return Database.Instance.Query<NoteFollowUp>("select * from NoteFollowUp where nfu_id = ?", id).FirstOrDefault();
        }

        public static List<NoteFollowUp> GetByNoteId(int noteId)
        {
            return Database.Instance.Query<NoteFollowUp>("select * from NoteFollowUp where nfu_not_id = ?", noteId);
        }

        /// <summary>
        /// Both conditions must hold, so a follow-up on the note with a null nfu_user_id never
        /// matches, since SQL equality with null is not true.
        /// </summary>
        public static List<NoteFollowUp> GetAssignedToLoggedUserId(int noteId, int UserId)
        {
            return Database.Instance.Query<NoteFollowUp>("select * from NoteFollowUp where nfu_not_id = ? and nfu_user_id = ?", noteId, UserId);
        }

        /// <summary>
        /// Adds nfu_status = 0, passed as a parameter, so rows whose status is null or any other
        /// value are left out. For note 5 and user 9, a row with status 1 is skipped and one with
        /// status 0 is returned.
        /// </summary>
        public static List<NoteFollowUp> GetIncompleteAssignedToLoggedUserId(int noteId, int UserId)
        {
            return Database.Instance.Query<NoteFollowUp>("select * from NoteFollowUp where nfu_not_id = ? and nfu_user_id = ? and  nfu_status = ?", noteId, UserId, 0);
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
