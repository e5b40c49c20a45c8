/*
 * Maps a field's crop plan for one crop year, holding the planned crop, variety, target yield and
 * target price. Plans are read either singly by fpl_id or as all plans of a field and year. Writes
 * go through Database.Instance, keyed by fpl_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    /// <summary>
    /// The primary key here is fpl_id, not sys_row_id, so Update and Delete find the row by fpl_id
    /// and sys_row_id is an ordinary stored column.
    /// </summary>
    public class FieldCropPlan : IDataModel
    {
        [PrimaryKey]
        public int fpl_id { get; set; }

        public int fpl_fld_id { get; set; }

        public int fpl_crop_year { get; set; }

        public string fpl_plan_code { get; set; }

        public string fpl_plan_name { get; set; }

        public int? fpl_crop_id { get; set; }

        public string fpl_crop_desc { get; set; }

        public string fpl_crop_variety { get; set; }

        /// <summary>
        /// The target yield is kept as text, with its unit as a separate numeric id.
        /// </summary>
        public string fpl_target_yield { get; set; }

        public int? fpl_target_yield_units_id { get; set; }

        public string fpl_selected_plan { get; set; }

        public decimal? fpl_target_price { get; set; }

        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public FieldCropPlan()
        {

        }

        public IDataModel Get(int id)
        {
            // Returns null when no plan has this id.
            return Database.Instance.Query<FieldCropPlan>("Select * from FieldCropPlan where fpl_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// A field may hold several plans for the same year. Distinct over all columns drops only
        /// rows that are identical in every column, and results come in no set order.
        /// </summary>
        public static List<FieldCropPlan> GetByFieldIdAndCropYear(int fieldId, int cropYear)
        {            
            return Database.Instance.Query<FieldCropPlan>("Select Distinct * from FieldCropPlan where fpl_fld_id = ? and fpl_crop_year = ?", fieldId, cropYear);           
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
        /// Hidden with new, so only FieldCropPlan-typed calls use it. sys_row_version prints as the
        /// array type name, not its bytes.
        /// </summary>
        public new string ToString()
        {
            return string.Format("fpl_id = {0}, fpl_fld_id = {1}, fpl_crop_year = {2}, fpl_plan_code = {3}, fpl_plan_name = {4}, fpl_crop_id = {5}, fpl_crop_desc = {6}, fpl_crop_variety = {7}, fpl_target_yield = {8}, fpl_target_yield_units_id = {9}, fpl_selected_plan = {10}, fpl_target_price = {11}, sys_row_id = {12}, sys_row_version = {13}",
             this.fpl_id, this.fpl_fld_id, this.fpl_crop_year, this.fpl_plan_code, this.fpl_plan_name, this.fpl_crop_id, this.fpl_crop_desc, this.fpl_crop_variety, this.fpl_target_yield, this.fpl_target_yield_units_id, this.fpl_selected_plan, this.fpl_target_price, this.sys_row_id, this.sys_row_version);
        }

    }
}
