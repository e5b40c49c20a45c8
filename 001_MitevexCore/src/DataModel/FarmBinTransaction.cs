/*
 * Row class for grain movements, with lists by bin, contract, farm and field. Each list matches
 * the From or To type string together with the id, because an id alone does not say which kind of
 * end point it names. Every list sorts by date, newest first. Rows are keyed by sys_row_id, while
 * Get searches on fbt_id.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A movement of grain between a field, a bin, a contract or a reset. From and To name the
	/// end points by type (Field, Bin, Contract, RESET) and id.
	/// </summary>
	public class FarmBinTransaction : IDataModel
	{
		/// <summary>
		/// The table key is the Guid; fbt_id has no key attribute, so when several rows share an
		/// fbt_id, Get returns the first one the query yields.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int fbt_id { get; set; }
		public int fbt_frm_id { get; set; }
		/// <summary>
		/// Nullable, and SQLite sorts nulls lowest, so in the descending lists below undated
		/// movements come after all dated ones.
		/// </summary>
		public DateTime? fbt_Date { get; set; }
		public string fbt_FromType { get; set; }
		public int? fbt_FromId { get; set; }
		public string fbt_FromText { get; set; }
		public int? fbt_FromYear { get; set; }
		public string fbt_ToType { get; set; }
		public int? fbt_ToId { get; set; }
		public string fbt_ToText { get; set; }
		public decimal? fbt_Volume { get; set; }
		public decimal? fbt_Weight { get; set; }
		public decimal? fbt_Moisture { get; set; }
		public decimal? fbt_Protein { get; set; }
		public string fbt_Grade { get; set; }
		public string fbt_Other { get; set; }
		public int? fbt_CropTypeId { get; set; }
		public string fbt_CropDesc { get; set; }
		public string fbt_CropVariety { get; set; }
		public string fbt_notes { get; set; }
		public string fbt_lot_number { get; set; }
		public string fbt_ticket_number { get; set; }
		public string fbt_truck { get; set; }
		public string fbt_usr { get; set; }
		public string fbt_vec_src { get; set; }
		public decimal? fbt_vol_entered { get; set; }
		public string fbt_vol_entered_units { get; set; }
		public decimal? fbt_net_volume { get; set; }
		public string fbt_net_volume_unit { get; set; }
		public decimal? fbt_net_vol_entered { get; set; }
		public string fbt_net_vol_entered_unit { get; set; }

		public FarmBinTransaction ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<FarmBinTransaction> ("Select * from FarmBinTransaction where fbt_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// Movements into or out of the bin, newest first.
		/// </summary>
		public static List<FarmBinTransaction> GetByBinId (int binId)
		{
			// binId is passed twice because the query has two ? placeholders, one for each end. A
			// movement from one bin to another is listed under both bins.
			return Database.Instance.Query<FarmBinTransaction> ("Select * from FarmBinTransaction where (fbt_FromType = 'Bin' and fbt_FromId = ?) or (fbt_ToType = 'Bin' and fbt_ToId = ?) order by fbt_Date desc", binId, binId);
		}

		public static List<FarmBinTransaction> GetByContractId (int contractId)
		{
			// Only movements into the contract count; a row with the contract as its From end is
			// not returned.
			return Database.Instance.Query<FarmBinTransaction> ("Select * from FarmBinTransaction where fbt_ToType = 'Contract' and fbt_ToId = ? order by fbt_Date desc", contractId);
		}

		public static List<FarmBinTransaction> GetByFarmId (int farmId)
		{
			return Database.Instance.Query<FarmBinTransaction> ("Select * from FarmBinTransaction where fbt_frm_id = ? order by fbt_Date desc", farmId);
		}

		/// <summary>
		/// Movements out of the field's harvest of the crop year.
		/// </summary>
		public static List<FarmBinTransaction> GetByFieldId (int fieldId, int cropYear)
		{
			// cropYear is matched against fbt_FromYear, and null = ? is never true in SQL, so rows
			// with no year are never returned.
			return Database.Instance.Query<FarmBinTransaction> ("Select * from FarmBinTransaction where fbt_FromType = 'Field' and fbt_FromId = ? and fbt_FromYear = ? order by fbt_Date desc", fieldId, cropYear);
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
