using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using Mitevex.Core.DatabasePatches;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A patch is a SQL string, an action, or both; a query holding "VersionReset" is not run and
	/// only sets the stored version.
	/// </summary>
	public class DBPatch : IDataModel
	{
	    public Guid sys_row_id { get; set; }
	    public byte[] sys_row_version { get; set; }
		[PrimaryKey]
		public int Id { get; private set; }
		public int DBVersion {get; set;}
		public DateTime patchDate {get; set;}
		public string PatchQueryString {get; set;}
		public Action patchAction;

		public DBPatch ()
		{
		}

		/// <summary>
		/// Constructor initailising the Db Patch with Db Query.
		/// </summary>
		/// <param name="Id">Identifier of DBPatch/QueryString.</param>
		/// <param name="DBVersion">DB Version after which this patch will be applied.</param>
		/// <param name="patchDate">Date of QueryString patch added.</param>
		/// <param name="queryString">Query string which will be executed to patch Db.</param>
		public DBPatch(int Id, int DBVersion, DateTime patchDate, string queryString)
		{
			this.Id = Id;
			this.DBVersion = DBVersion;
		    this.patchDate = patchDate;
			this.PatchQueryString = queryString;
		}

		/// <summary>
		/// Constructor initailising the Db Patch with Action.
		/// </summary>
		/// <param name="id">Identifier of DBPatch.</param>
		/// <param name="DBVersion">DB Version after which this patch will be applied.</param>
		/// <param name="patchDate">Date of patch added.</param>
		/// <param name="patchAction">Action which will be executed to patch Db.</param>		
		public DBPatch (int id, int DBVersion, DateTime patchDate, Action patchAction)
		{
			this.Id = id;
			this.DBVersion = DBVersion;
			this.patchDate = patchDate;
			this.patchAction = patchAction;
		}
		/// <summary>
		///	Gets the last Patch number in patchList.
		/// </summary>
		/// <returns>The last DbPatch number.</returns>
		public static int GetLastPatchNum()
			{
				return FarmDBPatches.GetLastPatchNumber ();
			}
		/// <summary>
		/// Gets the list of DBPatches from db.
		/// </summary>
		/// <returns>DbPatches list.</returns>
		/// <param name="DBVersion">DBVersion to tell what are the patches which are old or new.</param>
		public static List<DBPatch> GetAllRelevantPatches(int DBVersion)
		{
			return FarmDBPatches.GetPatches(DBVersion);
		}

		public IDataModel Get(int Id)
		{
			throw new NotSupportedException ();
		}

		public void Insert()
		{
		}

		public void Update()
		{
		}

		public void Delete()
		{
		}

		/// <summary>
		/// Applies the patch either by Query string or Db action.
		/// </summary>
		/// <returns>Success or failure message.</returns>
		/// <param name="version">Version.</param>
		public string ApplyPatch(DBVersion version)
		{
			string message="";
			try{
				// Reset queries are skipped here so their text is never run as SQL.
				if(!string.IsNullOrWhiteSpace(this.PatchQueryString) && !this.PatchQueryString.Contains("VersionReset"))
				{
					Database.Instance.Execute(PatchQueryString);
				}
				if (patchAction != null) {
					patchAction ();
				}
			    message ="";
			}catch(Exception ex){
				// Any failure leaves a non-empty message, which stops the version being saved
				// below.
				message = message + ex.Message + " ";
			}
			if (message == "") {
				if (this.PatchQueryString != null && this.PatchQueryString.Contains ("VersionReset")) {
					var dbVer = DBVersion;
					// The text after "VersionReset:" is parsed as the new version; if parsing
					// fails, dbVer ends as zero, not DBVersion.
					int.TryParse (this.PatchQueryString.Replace ("VersionReset:", ""), out dbVer);
					version.SaveVersion (dbVer);
				} else {
					version.SaveVersion (DBVersion);
				}

			}
			return message;
		}
	}
}
