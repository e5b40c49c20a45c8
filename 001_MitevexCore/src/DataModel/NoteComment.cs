/*
 * Maps a NoteComment row, keyed by sys_row_id, that stores one dated comment by a user against a
 * ntc_not_id. It reads comments by their own id or by that note id.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class NoteComment : IDataModel
    {
        #region members

        #endregion

        #region properties
        /// <summary>
        /// The key is sys_row_id; ntc_id is an ordinary column that Get searches on.
        /// </summary>
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int ntc_id { get; set; }

        public int ntc_not_id { get; set; }

        public DateTime? ntc_date { get; set; }

        public int? ntc_user_id { get; set; }

        public string ntc_comments { get; set; }

        public int? ntc_task_complete_comment { get; set; }
        #endregion

        #region methods
        public IDataModel Get(int id)
        {
            // Returns null when no comment has this ntc_id.
            return Database.Instance.Query<NoteComment>("select * from NoteComment where ntc_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns all comments whose ntc_not_id equals noteId. There is no ORDER BY, so callers
        /// that need the comments by ntc_date must sort them.
        /// </summary>
        public static List<NoteComment> GetByNoteId(int noteId)
        {
            return Database.Instance.Query<NoteComment>("select * from NoteComment where ntc_not_id = ?", noteId);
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
