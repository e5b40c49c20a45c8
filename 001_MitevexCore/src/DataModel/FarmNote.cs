/*
 * Maps a note keyed by a Guid and offers queries over live notes. A note counts as live when
 * not_deleted is null. Farm notes are found through the NoteFarm link table, and follow-up lists
 * through NoteFollowUp for the coach tied to the current login. All queries run against the shared
 * Database instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	public class FarmNote : IDataModel
    {
		#region Public Attributes
		[SQLite.PrimaryKeyAttribute]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int not_id { get; set; }

		public DateTime not_date_created { get; set; }

		public int not_created_by_id { get; set; }

		public string not_subject { get; set; }

		public string not_text { get; set; }

		public int? not_follow_up_required { get; set; }

		public DateTime? not_follow_up_date { get; set; }

		/// <summary>
		/// A string flag: any non-null value hides the note from every list query here, though Get
		/// still returns it.
		/// </summary>
		public string not_deleted { get; set; }

		public string not_subject_source { get; set; }

		public int? not_cgp_id { get; set; }
		#endregion

		#region Functions
		/// <summary>
		/// Selects notes linked to the farm through NoteFarm, skipping deleted ones. It returns an
		/// empty list rather than null.
		/// </summary>
		public List<FarmNote> GetByFarmId(int id)
		{
			List <FarmNote> results = Database.Instance.Query<FarmNote>("select * from FarmNote where not_id in (select ntf_not_id from NoteFarm where ntf_frm_id = ?) and not_deleted is null", id).ToList();

			if (results.Count > 0)
			{

				return results;
			}
			return new List<FarmNote>();
		}

		public List<FarmNote> GetAll()
		{
			var results =
				Database.Instance.Query<FarmNote>("select * from FarmNote where not_deleted is null ");
			if (results != null && results.Count > 0)
			{
				return results;
			}

			return new List<FarmNote>();
		}

		/// <summary>
		/// Unlike the list queries, this lookup does not skip deleted notes and returns null when
		/// no note has the id.
		/// </summary>
		public IDataModel Get(int id)
		{

			return Database.Instance.Query<FarmNote>("select * from FarmNote where not_id = ?", id).FirstOrDefault();
		}

		/// <summary>
		/// Resolves the coach id from the logged-in account, then returns that coach's live notes
		/// whose follow-up flag is 1.
		/// </summary>
		public List<FarmNote> GetLoggedUserNotesWithFollowUpRequired()
		{

			int aguCoachId = AgriCoachViewModel.GetAgriCoachIdByLoginId(ViewModelBag.AccountId);
			return
				Database.Instance.Query<FarmNote>(
					"select * from FarmNote where not_id in (select nfu_not_id from NoteFollowUp where nfu_user_id = ?)and not_deleted is null and not_follow_up_required = ?",
					aguCoachId, 1);
		}

		/// <summary>
		/// The counterpart list: the flag must be 0 and no follow-up date may be set, so a note
		/// with flag 0 but a date falls into neither list.
		/// </summary>
		public List<FarmNote> GetLoggedUserNotesWithFollowUpNotRequired()
		{

			int aguCoachId = AgriCoachViewModel.GetAgriCoachIdByLoginId(ViewModelBag.AccountId);
			return
				Database.Instance.Query<FarmNote>(
					"select * from FarmNote where not_id in (select nfu_not_id from NoteFollowUp where nfu_user_id = ?)and not_deleted is null and not_follow_up_date is null and not_follow_up_required = ?",
					aguCoachId, 0);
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
#endregion
	}

}
