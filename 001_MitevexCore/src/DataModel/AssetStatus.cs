/*
 * Row class for the AssetStatus table, keyed by ass_id, with a per-farm read and the same insert,
 * update and delete calls on Database.Instance as the other data models.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Last reported state of a fleet asset: position, speed, fuel, engine hours and the field it
	/// is in. Times are UTC.
	/// </summary>
	public class AssetStatus : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public int ass_id { get; set; }
		public int ass_frm_id { get; set; }
		public String ass_name { get; set; }
		public String ass_status { get; set; }
		public float ass_latitude { get; set; }
		public float ass_longitude { get; set; }
		/// <summary>
		/// These four are nullable, so a missing reading is stored as null rather than 0; latitude
		/// and longitude are not nullable.
		/// </summary>
		public float? ass_speed { get; set; }
		public int? ass_fuelLevel { get; set; }
		public int? ass_engineHours { get; set; }
		public int? ass_fieldId { get; set; }
		public String ass_fieldName { get; set; }
		/// <summary>
		/// Plain DateTime, so an unset time holds DateTime.MinValue rather than null.
		/// </summary>
		public DateTime ass_lastLocationUTC { get; set; }
		public DateTime ass_lastFuelLevelUTC { get; set; }
		public DateTime ass_updatedUTC { get; set; }

		public AssetStatus ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<AssetStatus> ("Select * from AssetStatus where ass_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// Has no order by, so rows come back in SQLite's own order, unlike the name-sorted lists
		/// of Asset and AssetGroup.
		/// </summary>
		public static List<AssetStatus> GetAll (int farmId)
		{
			return Database.Instance.Query<AssetStatus> ("Select * from AssetStatus where ass_frm_id = ?", farmId);
		}

		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		public void Update ()
		{
			Database.Instance.Update (this);
		}

		public void Delete ()
		{
			Database.Instance.Delete (this);
		}
	}
}
