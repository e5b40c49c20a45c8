/*
 * Defines the ordered list of patches for the system database and selects those a caller has not
 * yet applied. PopulatePatches fills the shared static Patches list with SysDBPatch entries, each
 * holding two numbers, a DateTime and either a SQL string or an Action run against
 * Database.SystemInstance. GetLastPatchNumber fills the list on demand and reports the last
 * version, and GetPatches filters the list by a stored version. Later patches depend on tables and
 * columns made by earlier ones, so list order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mitevex.Core.DataModel;

namespace Mitevex.Core.DatabasePatches
{
	public static class SystemDBPatches
	{
		/// <summary>
		/// Null until PopulatePatches runs. GetLastPatchNumber fills it when needed, but GetPatches
		/// does not.
		/// </summary>
		public static List<SysDBPatch> Patches;

		public static void InsertData ()
		{
		}

//patches for sys DB only
		public static void PopulatePatches ()
		{
			// Each call builds a fresh list and replaces any earlier one. Entries keep the order
			// they are added in, which is the order GetPatches returns and the order
			// GetLastPatchNumber reads its last element from.
			Patches = new List<SysDBPatch> ();
			Patches.Add (new SysDBPatch (1, 1, new DateTime (2014, 07, 10, 3, 28, 0), ""));
			// Action patches run code instead of SQL. This one creates SysAppSettings from its
			// model type, and patch 3 then writes to that table.
			Patches.Add (new SysDBPatch (2, 2, new DateTime (2014, 11, 28, 9, 37, 0), new Action (
				delegate {
					Database.SystemInstance.CreateTable (typeof(SysAppSettings));
				}
			)));
			Patches.Add (new SysDBPatch (3, 3, new DateTime (2014, 11, 28, 9, 37, 0), new Action (
				delegate {
					var appSettings = new SysAppSettings ();
					appSettings.Get (1);
					appSettings.SyncServerUrl = "http://test01.portal.example:8718";
					appSettings.Update ();
				})));
			// SQLite ALTER TABLE ADD COLUMN takes one column per statement, so each new column
			// here is its own patch.
			Patches.Add (new SysDBPatch (4, 4, new DateTime (2014, 12, 12, 9, 47, 0), "alter table SysAppState add column ProductApplicationContext REAL"));
			Patches.Add (new SysDBPatch (5, 5, new DateTime (2015, 1, 13, 11, 1, 0), "alter table SysAppState add column ReportSoilId REAL"));
			Patches.Add (new SysDBPatch (6, 6, new DateTime (2015, 4, 14, 9, 57, 0), "alter table SysAppState add column AccountKey REAL"));

			Patches.Add (new SysDBPatch (7, 7, new DateTime (2015, 03, 27, 12, 9, 0), "alter table SysAppState add column FarmExpenseId INT"));
			Patches.Add (new SysDBPatch (8, 8, new DateTime (2015, 04, 07, 11, 20, 0), "alter table SysAppState add column FarmExpenseTypeId INT"));
			Patches.Add (new SysDBPatch (9, 9, new DateTime (2015, 04, 10, 10, 45, 0), "alter table SysAppState add column FarmExpenseProductId INT"));
			Patches.Add (new SysDBPatch (10, 10, new DateTime (2015, 04, 28, 12, 13, 0), "alter table SysAppState add column FarmExpenseProductUnit TEXT"));
			Patches.Add (new SysDBPatch (11, 11, new DateTime (2015, 05, 15, 3, 13, 0), "alter table SysAppState add column FarmExpenseAppliedRateAvgUnit TEXT"));
			Patches.Add (new SysDBPatch (12, 12, new DateTime (2015, 10, 29, 3, 36, 0), new Action (
				delegate {
					Database.SystemInstance.CreateTable (typeof(SysAppTile));
				}
			)));

			Patches.Add (new SysDBPatch (13, 13, new DateTime (2015, 11, 20), "alter table SysAgriCoachDBMap add column AccountId INT"));

			// Lowercases AccountName and DBName in the rows present when the patch runs; rows
			// inserted later are not touched by it.
			Patches.Add (new SysDBPatch (14, 14, new DateTime (2016, 01, 04), "update SysAgriCoachDBMap set AccountName = lower(AccountName), DBName = lower(DBName);"));

			Patches.Add (new SysDBPatch (15, 15, new DateTime (2016, 08, 02, 3, 19, 0), new Action (
				delegate {
					Database.SystemInstance.CreateTable (typeof(SysEnvironmentUrl));			
				}
			)));

			// NOTE: I had to drop the column on the SysAppSettings table and re-add here because re-naming
			//	        columns doesn't work in SQL Lite.
			Patches.Add (new SysDBPatch (16, 16, new DateTime (2016, 08, 25), new Action (
				delegate 
				{
					// Frees the SysAppSettings name for the new definition while the rows wait in
					// temp_SysAppSettings.
					Database.SystemInstance.Execute ("alter table SysAppSettings rename to temp_SysAppSettings");

					// The new table has only Id and SyncServerUrl. Patches 17 and 18 then add
					// ApplicationUrl and DataCenterUrl to it.
					Database.SystemInstance.Execute (
						@"create table SysAppSettings (Id integer primary key not null, SyncServerUrl varchar) ");
			
					// Copies every row, moving the old ServerImageUrl into SyncServerUrl and
					// keeping each Id, so row 1 stays row 1.
					Database.SystemInstance.Execute (
						@"insert into SysAppSettings (Id, SyncServerUrl)
							select Id, ServerImageUrl from temp_SysAppSettings");

					Database.SystemInstance.Execute ("drop table temp_SysAppSettings");
				}
			)));

			Patches.Add (new SysDBPatch (17, 17, new DateTime (2016, 08, 25), "alter table SysAppSettings add column ApplicationUrl TEXT"));
			Patches.Add (new SysDBPatch (18, 18, new DateTime (2016, 08, 25), "alter table SysAppSettings add column DataCenterUrl TEXT"));
			// Only rows whose SyncServerUrl matches exactly get an ApplicationUrl. Other rows keep
			// the NULL that patch 17 left.
			Patches.Add (new SysDBPatch (19, 19, new DateTime (2016, 08, 26), "update SysAppSettings set ApplicationUrl = 'https://www.portal.example/' where SyncServerUrl = 'https://sync.portal.example'"));

			// The in list covers the staging address with and without a trailing slash, since
			// matching is exact.
			Patches.Add (new SysDBPatch (20, 20, new DateTime (2016, 08, 26), "update SysAppSettings set ApplicationUrl = 'http://staging.portal.example/' where SyncServerUrl in ('http://staging.portal.example:8718','http://staging.portal.example:8718/')"));

			// Patch 21 - CRM Feature add soil sampling jobID (default to -1) to sys app state
			Patches.Add (new SysDBPatch (21, 21, new DateTime (2016, 09, 09), "ALTER TABLE SysAppState ADD SoilSamplingJobId INT DEFAULT -1"));
			Patches.Add (new SysDBPatch (22, 22, new DateTime (2016, 09, 14), "update SysAppSettings set DataCenterUrl = 'https://clientsvcs.datacenter.example/' where SyncServerUrl = 'https://sync.portal.example'"));

			Patches.Add (new SysDBPatch (23, 23, new DateTime (2016, 09, 14), "update SysAppSettings set DataCenterUrl = 'https://tst-clientsvcs.datacenter.example/' where SyncServerUrl in ('http://staging.portal.example:8718','http://staging.portal.example:8718/')"));

			// Patches 24 and 25 give SysEnvironmentUrl, created by patch 15, the same
			// DataCenterUrl values that 22 and 23 gave SysAppSettings.
			Patches.Add (new SysDBPatch (24, 24, new DateTime (2016, 09, 15), "update SysEnvironmentUrl set DataCenterUrl = 'https://tst-clientsvcs.datacenter.example/' where SyncServerUrl in ('http://staging.portal.example:8718','http://staging.portal.example:8718/')"));

			Patches.Add (new SysDBPatch (25, 25, new DateTime (2016, 09, 15), "update SysEnvironmentUrl set DataCenterUrl = 'https://clientsvcs.datacenter.example/' where SyncServerUrl = 'https://sync.portal.example'"));

			Patches.Add (new SysDBPatch (26, 26, new DateTime (2016, 10, 12), new Action (
					delegate 
					{
						Database.SystemInstance.CreateTable (typeof(SysTermsOfUse));			
					}
				)));
			Patches.Add (new SysDBPatch (26, 26, new DateTime (2016, 10, 11), "ALTER TABLE SysAppState ADD TermsOfUseStatus INT DEFAULT 0"));

			//MappingBugfix201601
			Patches.Add (new SysDBPatch (27, 27, new DateTime (2016, 10, 25), "ALTER TABLE SysAppSettings ADD CFTileUrl TEXT"));
			Patches.Add (new SysDBPatch (28, 28, new DateTime (2016, 10, 25), "ALTER TABLE SysAppSettings ADD CFSyncUrl TEXT"));

			// There is no where clause, so every SysAppSettings row gets the value. This must
			// follow patch 27, which adds the column.
			Patches.Add (new SysDBPatch (29, 29, new DateTime (2016, 10, 25), "update SysAppSettings set CFTileUrl = 'https://tile.maps.example'"));

			Patches.Add (new SysDBPatch (30, 30, new DateTime (2016, 10, 25), "update SysAppSettings set CFSyncUrl = 'https://sync.maps.example'"));

			Patches.Add (new SysDBPatch (31, 31, new DateTime (2016, 10, 25), "ALTER TABLE SysEnvironmentUrl ADD CFTileUrl TEXT"));
			Patches.Add (new SysDBPatch (32, 32, new DateTime (2016, 10, 25), "ALTER TABLE SysEnvironmentUrl ADD CFSyncUrl TEXT"));

			Patches.Add (new SysDBPatch (33, 33, new DateTime (2016, 10, 25), "update SysEnvironmentUrl set CFTileUrl = 'https://tile.maps.example'"));
			Patches.Add (new SysDBPatch (34, 34, new DateTime (2016, 10, 25), "update SysEnvironmentUrl set CFSyncUrl = 'https://sync.maps.example'"));

			Patches.Add (new SysDBPatch (35, 35, new DateTime (2016, 12, 5), "alter table SysAppState add column SessionId TEXT"));
			Patches.Add (new SysDBPatch (36, 36, new DateTime (2016, 12, 5), "alter table SysAppState add column MaterialId INT"));

			//Inserting missing patch index in SysDBPatch (RFS- 5597).

			Patches.Add (new SysDBPatch (37, 37, new DateTime (2015, 12, 29), "alter table SysAppState add column OtherExpenseId INT"));

			//CRM feature.
			Patches.Add (new SysDBPatch (38, 38, new DateTime (2016, 12, 8), "ALTER TABLE SysAppState ADD CRMFarmNoteId INT DEFAULT -1"));



			Patches.Add (new SysDBPatch (40, 40, new DateTime (2017, 04, 10), "ALTER TABLE SysAppState add column PremiumWeatherPolygonStartDate DATETIME"));
		
			Patches.Add (new SysDBPatch (41, 41, new DateTime (2017, 04, 10), "ALTER TABLE SysAppState add column PremiumWeatherPolygonEndDate DATETIME"));
			//Fleetfeature added new column in SysAppState table
			Patches.Add (new SysDBPatch (42, 42, new DateTime (2017, 06, 20), "ALTER TABLE SysAppState add column FleetLocHstDate DATETIME"));
			// DEFAULT -1 sets existing rows to -1 as the column is added, as patches 21 and 38 do.
			Patches.Add (new SysDBPatch (43, 43, new DateTime (2017, 06, 20), "ALTER TABLE SysAppState add column FleetLocHstDuration INT DEFAULT -1"));
		}

		/// <summary>
		/// Returns, in list order, the patches whose DBVersion is strictly greater than
		/// minPatchNum. With the list above, 41 yields patches 42 and 43, and 43 yields none.
		/// </summary>
		public static List<SysDBPatch> GetPatches (int minPatchNum)
		{
			var patches = new List<SysDBPatch> ();
			// Patches must be populated first, because a foreach over a null list throws
			// NullReferenceException.
			foreach (var patch in Patches) {
				if (patch.DBVersion > minPatchNum)
					patches.Add (patch);
			}
			return patches;
		}

		/// <summary>
		/// Reads the DBVersion of the last entry rather than the highest, which with the list above
		/// is 43. An empty list gives -1.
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
