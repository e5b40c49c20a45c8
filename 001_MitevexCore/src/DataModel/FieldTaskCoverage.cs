/*
 * Stores task coverage rows in the local SQLite database and merges downloaded batches into them;
 * each row holds a task's area, duration, dates and bounding box for a field. Rows are keyed by an
 * auto-increment ftc_id but matched by ftc_task_id, because Equals and GetHashCode use only that
 * Guid. InsertOrReplace splits the incoming list against the farm's stored rows and inserts the
 * new ones through the sync database. It passes the rest to UpdateByTaskId, which copies the
 * stored ftc_id onto the incoming object before updating.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class FieldTaskCoverage : IDataModel
	{
		[SQLite.PrimaryKey]
		[SQLite.AutoIncrement]
		public int ftc_id { get; set; }
		public Guid ftc_task_id { get; set; }
		public string ftc_task_name { get; set; }
		public int ftc_operation_type_id { get; set; }
		public DateTime ftc_start_date_utc { get; set; }
		public DateTime ftc_end_date_utc { get; set; }
		public double ftc_total_area { get; set; }
		public double ftc_task_duration { get; set; }
		public int ftc_fld_id { get; set; }
		public int ftc_crop_year { get; set; }
		public int ftc_crop_season_id { get; set; }
		public int ftc_farm_id { get; set; }
		public string ftc_sensor_info { get; set; }
		public string ftc_grown_crop_id { get; set; }
		public double ftc_min_latitude { get; set; }
		public double ftc_max_latitude { get; set; }
		public double ftc_min_longitude { get; set; }
		public double ftc_max_longitude { get; set; }
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public FieldTaskCoverage()
		{ }

		public IDataModel Get(int id)
		{
            return Database.Instance.Query<FieldTaskCoverage>("select * from FieldTaskCoverage where ftc_id = ?", id).FirstOrDefault();
		}

		public IDataModel GetByTaskId(Guid taskId)
		{
			// Takes the first row by index, so a task id with no stored row throws instead of
			// returning null.
			return Database.Instance.Query<FieldTaskCoverage>("select * from FieldTaskCoverage where ftc_task_id = ?", taskId)[0];
		}

		public static List<FieldTaskCoverage> GetAll(int farmId)
		{
			return Database.Instance.Query<FieldTaskCoverage> ("Select * from FieldTaskCoverage where ftc_farm_id = ?", farmId);

		}

		public List<FieldTaskCoverage> GetAll()
		{
			return Database.Instance.Query<FieldTaskCoverage>("Select * from FieldTaskCoverage");
		}

		public List<FieldTaskCoverage> GetByCFFieldIdMatchWithGrownCropId(int cfFieldId)
		{
			// Both this query and the next order rows by newest start first and return null, not
			// an empty list, when nothing matches; they differ only in comparing ftc_grown_crop_id
			// or ftc_fld_id.
			var list = Database.Instance.Query<FieldTaskCoverage>("Select * from FieldTaskCoverage where ftc_grown_crop_id  = ? order by ftc_start_date_utc DESC", cfFieldId).ToList();
			return list.Count > 0 ? list : null;
		}

		public List<FieldTaskCoverage> GetByCFFieldIdMatchWithFldId(int cfFieldId)
		{
			var list = Database.Instance.Query<FieldTaskCoverage>("Select * from FieldTaskCoverage where ftc_fld_id  = ? order by ftc_start_date_utc DESC", cfFieldId).ToList();
			return list.Count > 0 ? list : null;
		}

		public static int InsertOrReplace(List<FieldTaskCoverage> newObjects, int farmId)
		{
			int result = 0;
			if (newObjects == null || newObjects.Count == 0)
			{
				return result;
			}

			// Only this farm's rows are compared, so a task stored under another farm counts as
			// missing.
			var existingItems = FieldTaskCoverage.GetAll(farmId);
			if (existingItems == null || existingItems.Count == 0)
			{
				result = Database.Instance.GetSyncDatabase().InsertAll(newObjects);
				return result;
			}


			//matching records
			var intersectingItems = newObjects.Intersect(existingItems);

			//missing records
			var missingItems = newObjects.Except(existingItems);

			//new records are being inserted to local database, already existing records are updated by task id
			result = Database.Instance.GetSyncDatabase().InsertAll(missingItems);
			// These items are distinct by ftc_task_id, so two incoming objects for the same task
			// give one update, not two.
			foreach (var item in intersectingItems)
			{
				item.UpdateByTaskId();
			}


			return result;
		}

		public void Insert()
		{
			Database.Instance.Insert(this);
		}

		public void UpdateByTaskId()
		{
			// Update finds the row by ftc_id, which the incoming object may not carry; for
			// example, an incoming ftc_id of 0 takes the stored 42, and row 42 is then
			// overwritten.
			FieldTaskCoverage existingItem = (FieldTaskCoverage)GetByTaskId(ftc_task_id);
			if (existingItem != null)
			{
				this.ftc_id = existingItem.ftc_id;
				Database.Instance.Update(this);
			}
		}

		public void Update()
		{
			Database.Instance.Update(this);
		}

		public void Delete() { Database.Instance.Delete(this); }
		public override int GetHashCode()
		{
			return ftc_task_id.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			if (obj.GetType() != typeof(FieldTaskCoverage))
				return false;
			FieldTaskCoverage Target = obj as FieldTaskCoverage;
			return Target.ftc_task_id.Equals(this.ftc_task_id);
		}

	}
}
