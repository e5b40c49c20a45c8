using System;
using System.Collections.Generic;

using Mitevex.Core.DataModel;

namespace Mitevex.Core.DatabasePatches
{
	/// <summary>
	/// Ordered list of upgrades for the farm database. Each entry carries a version number, and
	/// only entries above the stored version are applied. The farm tables themselves come with the
	/// sync; the patches add the views that the app queries.
	/// </summary>
	public static class FarmDBPatches
	{
		/// <summary>
		/// Stays null until PopulatePatches runs; both readers below fill it on first use.
		/// </summary>
		public static List<DBPatch> Patches;

		public static void PopulatePatches ()
		{
			Patches = new List<DBPatch> ();
			Patches.Add (new DBPatch (1, 1, new DateTime (2016, 1, 1), new Action (
				delegate {
					Database.Instance.Execute ("DROP VIEW IF EXISTS FarmBinCurrentInventoryView");
					Database.Instance.Execute (DatabaseViews.FarmBinCurrentInventoryView.ViewCreateString);
				})));
			Patches.Add (new DBPatch (2, 2, new DateTime (2016, 1, 1), new Action (
				delegate {
					Database.Instance.Execute ("DROP VIEW IF EXISTS FarmContractCurrentDeliveredView");
					Database.Instance.Execute (DatabaseViews.FarmContractCurrentDeliveredView.ViewCreateString);
				})));
			Patches.Add (new DBPatch (3, 3, new DateTime (2016, 1, 1), new Action (
				delegate {
					Database.Instance.Execute ("DROP VIEW IF EXISTS CompanyFarmFertilizerView");
					Database.Instance.Execute (DatabaseViews.CompanyFarmFertilizerView.ViewCreateString);
				})));
			Patches.Add (new DBPatch (4, 4, new DateTime (2016, 1, 1), new Action (
				delegate {
					Database.Instance.Execute ("DROP VIEW IF EXISTS CompanyFarmPesticideView");
					Database.Instance.Execute (DatabaseViews.CompanyFarmPesticideView.ViewCreateString);
				})));
		}

		/// <summary>
		/// Returns patches whose DBVersion is strictly greater than minPatchNum, in list order.
		/// </summary>
		public static List<DBPatch> GetPatches (int minPatchNum)
		{
			if (Patches == null)
				PopulatePatches ();

			var patches = new List<DBPatch> ();
			foreach (var patch in Patches) {
				if (patch.DBVersion > minPatchNum)
					patches.Add (patch);
			}
			return patches;
		}

		/// <summary>
		/// The DBVersion of the last entry; -1 for an empty list.
		/// </summary>
		public static int GetLastPatchNumber ()
		{
			if (Patches == null)
				PopulatePatches ();

			if (Patches.Count == 0)
				return -1;

			return Patches [Patches.Count - 1].DBVersion;
		}
	}
}
