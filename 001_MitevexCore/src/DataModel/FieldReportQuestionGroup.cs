/*
 * Maps the question groups of a report view (fqg_frv_id), arranged as a tree through
 * fqg_parent_fqg_id. Groups with no parent are top level, and the rest hang under another group's
 * fqg_id. GetParentGroups and GetChildGroups let a caller walk the tree one level at a time, with
 * each level sorted by fqg_order. Writes are keyed on sys_row_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportQuestionGroup : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
         
        public int fqg_id { get; set; }
        public int fqg_frv_id { get; set; }
        public string fqg_name { get; set; }
        public int fqg_type { get; set; }
        public int? fqg_parent_fqg_id { get; set; }
        public string fqg_image_url { get; set; }
        public int fqg_order { get; set; }
        public bool fqg_deleted { get; set; }

        public FieldReportQuestionGroup()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fqg_id.
            return Database.Instance.Query<FieldReportQuestionGroup>("select * from FieldReportQuestionGroup where fqg_id = ?", id).FirstOrDefault();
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

        /// <summary>
        /// Returns the top-level groups of a view. Passing true returns all of them; false returns
        /// only those not marked deleted.
        /// </summary>
        public static List<FieldReportQuestionGroup> GetParentGroups(int fieldReoprtViewId, bool deleted)
        {
            if (deleted)
            {
                return Database.Instance.Query<FieldReportQuestionGroup>
                    ("Select * from FieldReportQuestionGroup where fqg_frv_id = ? and fqg_parent_fqg_id is null order by fqg_order", fieldReoprtViewId);
            }

            return Database.Instance.Query<FieldReportQuestionGroup>
                ("Select * from FieldReportQuestionGroup where fqg_frv_id = ? and fqg_parent_fqg_id is null and fqg_deleted = ? order by fqg_order",
                    fieldReoprtViewId, deleted);
        }

        /// <summary>
        /// Returns only the direct children of parentId within the same view. Grandchildren need
        /// another call with a child's fqg_id, and a parent with no children gives an empty list.
        /// The deleted flag works as in GetParentGroups.
        /// </summary>
        public static List<FieldReportQuestionGroup> GetChildGroups(int fieldReoprtViewId, int parentId, bool deleted)
        {
            if (deleted)
            {
                return Database.Instance.Query<FieldReportQuestionGroup>
                    ("Select * from FieldReportQuestionGroup where fqg_frv_id = ? and fqg_parent_fqg_id = ? order by fqg_order", fieldReoprtViewId, parentId);
            }

            return Database.Instance.Query<FieldReportQuestionGroup>
                ("Select * from FieldReportQuestionGroup where fqg_frv_id = ? and fqg_parent_fqg_id = ? and fqg_deleted = ? order by fqg_order",
                    fieldReoprtViewId, parentId, deleted);
        }
    }
}
