using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Links a bin to the land location it stands on.
	/// </summary>
	public class FarmBinLandLocation : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int fbl_id { get; set; }
		public int fbl_loc_id { get; set; }
		public int fbl_fbn_id { get; set; }

		public FarmBinLandLocation ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<FarmBinLandLocation> ("Select * from FarmBinLandLocation where fbl_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// Links the location to the bin under a new negative id.
		/// </summary>
		public static void InsertForLocationAndBin (int locationId, int binId)
		{
			var link = new FarmBinLandLocation ();
			link.sys_row_id = Guid.NewGuid ();
			link.fbl_id = Database.Instance.GetNextNegativeId ("FarmBinLandLocation", "fbl_id");
			link.fbl_loc_id = locationId;
			link.fbl_fbn_id = binId;
			link.Insert ();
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
