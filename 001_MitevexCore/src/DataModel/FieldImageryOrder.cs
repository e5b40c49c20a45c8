/*
 * Stores imagery order rows for fields in the local SQLite database and merges downloaded batches
 * into them. InsertOrReplace reads the farm's stored rows through GetAll and splits the incoming
 * list with LINQ Intersect and Except. It inserts the new rows through the sync database and
 * updates the rest through Update. Equals and GetHashCode both use only fio_order_item_id, which
 * is what lets that split match an incoming object to a stored row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class FieldImageryOrder : IDataModel
    {
        /// <summary>
        /// fio_order_item_id is the key that Update and Delete locate the row by, and equality
        /// compares it too.
        /// </summary>
        [SQLite.PrimaryKey]
        public int fio_order_item_id { get; set; }
        public int fio_order_id { get; set; }
        public DateTime fio_order_date { get; set; }
        public int fio_status { get; set; }
        public int fio_fld_id { get; set; }
        public int fio_frm_id { get; set; }
        public int fio_crop_year { get; set; }
        public int fio_crop_season_id { get; set; }
        public double fio_resolution { get; set; }
        public string fio_source { get; set; }
        public DateTime fio_image_acquisition_date { get; set; }

        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public FieldImageryOrder()
        { }

        public IDataModel Get(int id)
        {
            // Returns null when no row matches.
            return Database.Instance.Query<FieldImageryOrder>("select * from FieldImageryOrder where fio_order_item_id = ?", id).FirstOrDefault();
        }


        public static List<FieldImageryOrder> GetAll(int farmId)
        {
			return Database.Instance.Query<FieldImageryOrder>("Select * from FieldImageryOrder where fio_frm_id = ?", farmId);

        }

        public List<FieldImageryOrder> GetByFieldId(int id,int cropYear)
        {
            // id is a FieldDetail fld_id, and the rows returned are those whose fio_fld_id equals
            // that detail's fld_cf_fld_id, newest acquisition first; no match gives null, not an
            // empty list.
            var list = Database.Instance.Query<FieldImageryOrder>("select * from FieldImageryOrder where fio_fld_id in (select fld_cf_fld_id from FieldDetail where fld_id = ?) order by fio_image_acquisition_date DESC", id).ToList();
            return list.Count > 0 ? list : null;
        }

        public static int InsertOrReplace(List<FieldImageryOrder> newObjects, int farmId)
        {
            int result = 0;
            if (newObjects == null || newObjects.Count == 0)
            {
                return result;
            }

            // Only this farm's rows are compared, so an incoming item stored under another farm
            // counts as missing.
            var existingItems = FieldImageryOrder.GetAll(farmId);
            if (existingItems == null || existingItems.Count == 0)
            {
                // With nothing stored, every incoming item is inserted as given, duplicates
                // included.
                result = Database.Instance.GetSyncDatabase().InsertAll(newObjects);
                return result;
            }


            //matching records
            var intersectingItems = newObjects.Intersect(existingItems);

            //missing records
            var missingItems = newObjects.Except(existingItems);

            //new orders are being inserted to local database, already existing records are updated
            result = Database.Instance.GetSyncDatabase().InsertAll(missingItems);
            // Intersect and Except both yield distinct items by fio_order_item_id, so two incoming
            // objects with id 7 give one insert or one update, not two.
            foreach (var item in intersectingItems)
            {
                item.Update();
            }


            // The count comes only from InsertAll, so updated rows add nothing to it.
            return result;
        }

        public void Insert()
        {
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            Database.Instance.Update(this);
        }

        public void Delete() { Database.Instance.Delete(this); }
        public override int GetHashCode()
        {
            return fio_order_item_id.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != typeof(FieldImageryOrder))
                return false;
            FieldImageryOrder Target = obj as FieldImageryOrder;
            return Target.fio_order_item_id.Equals(this.fio_order_item_id);
        }

    }
}
