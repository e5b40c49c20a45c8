/*
 * Copies records holding a farm contact's start and end times, time offsets and start and end GPS
 * positions to and from the data layer, and runs their lookup, insert, update and delete.
 * ToViewModel copies a ContactTimeTracker's fields into the properties and keeps it as the backing
 * model. FromViewModel copies the properties back. Update and Delete act on that kept model, so
 * one of the constructor with a model, Get, GetById, GetCurrentTimeTracker or Insert must have set
 * it first. Get, GetById and GetCurrentTimeTracker also fill the contact's name, picture and
 * relationship through GetFarmContact. The list builders leave those four properties empty.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;

namespace Mitevex.Core.ViewModel
{
    public class ContactTimeTrackerViewModel : IViewModel
    {
        /// <summary>
        /// Backing record. The model constructor, ToViewModel (when the cast succeeds), Get and
        /// Insert set it. Update and Delete dereference it without a check.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int FcnId { get; set; }
        public int TtsId { get; set; }

        public DateTime StartTime { get; set; }
        public TimeSpan StartTimeOffset { get; set; }
        public DateTime? EndTime { get; set; }
        public TimeSpan? EndTimeOffset { get; set; }

        public decimal? StartGpsLat { get; set; }
        public decimal? StartGpsLon { get; set; }
        public decimal? EndGpsLat { get; set; }
        public decimal? EndGpsLon { get; set; }

		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Relationship { get; set; }
		public string Picture { get; set; }

        public ContactTimeTrackerViewModel()
        {
			
        }

        /// <summary>
        /// The constructor stores any IDataModel here. ToViewModel then replaces it and fills the
        /// properties only when it is a ContactTimeTracker, so for another type the properties stay
        /// at their defaults.
        /// </summary>
        public ContactTimeTrackerViewModel(IDataModel model)
            : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public IDataModel FromViewModel()
        {
            var model = new ContactTimeTracker();
            this.FromViewModel(model);
            return model;
        }

        public void ToViewModel(IDataModel model)
        {
            // The as cast gives null for a null model or any other type. The method then does
            // nothing, and every property keeps its earlier value.
            var dataModel = model as ContactTimeTracker;
            if (dataModel != null)
            {
                this.model = dataModel;
                this.Id = dataModel.ctr_id;
                this.FcnId = dataModel.ctr_fcn_id;
                this.TtsId = dataModel.ctr_tts_id;
                this.StartTime = dataModel.ctr_start_time;
                this.StartTimeOffset = dataModel.ctr_start_time_offset;
                this.EndTime = dataModel.ctr_end_time;
                this.EndTimeOffset = dataModel.ctr_end_time_offset;
                this.StartGpsLat = dataModel.ctr_start_gps_lat;
                this.StartGpsLon = dataModel.ctr_start_gps_long;
                this.EndGpsLat = dataModel.ctr_end_gps_lat;
                this.EndGpsLon = dataModel.ctr_end_gps_long;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var dataModel = model as ContactTimeTracker;
            if (dataModel != null)
            {
                dataModel.ctr_id = this.Id;
                dataModel.ctr_fcn_id = this.FcnId;
                dataModel.ctr_tts_id = this.TtsId;
                dataModel.ctr_start_time = this.StartTime;
                dataModel.ctr_start_time_offset = this.StartTimeOffset;
                dataModel.ctr_end_time = this.EndTime;
                dataModel.ctr_end_time_offset = this.EndTimeOffset;
                dataModel.ctr_start_gps_lat = this.StartGpsLat;
                dataModel.ctr_start_gps_long = this.StartGpsLon;
                dataModel.ctr_end_gps_lat = this.EndGpsLat;
                dataModel.ctr_end_gps_long = this.EndGpsLon;
            }
        }

        public void Get(int Id)
        {
            // If no record is found, ToViewModel leaves the properties unchanged, and
            // GetFarmContact still looks up the contact by the FcnId already held.
            this.model = new ContactTimeTracker().Get(Id);
            this.ToViewModel(this.model);
            this.GetFarmContact();
        }

        public static ContactTimeTrackerViewModel GetById(int id)
        {
            // Returns null rather than an empty view model when no record has this id.
            var result = new ContactTimeTracker().Get(id);
            if (result != null)
            {
                var vm = new ContactTimeTrackerViewModel();
                vm.ToViewModel(result);
                vm.GetFarmContact();
                return vm;
            }
            return null;
        }

        public void Update()
        {
            // Properties are pushed into the kept model before saving, so edits made on this view
            // model reach the stored record.
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }

        public void Insert()
        {
            // Any existing Id is replaced by the next negative id that Database gives for this
            // table and column. This happens before FromViewModel so the new record carries it.
            this.Id = Database.Instance.GetNextNegativeId("ContactTimeTracker", "ctr_id");

            if (this.model == null)
            {
                this.model = new ContactTimeTracker();
            }
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void GetCurrentTimeTracker(int fcnId)
        {
            ContactTimeTracker tt = new ContactTimeTracker();
            // The direct cast throws InvalidCastException if the lookup returns another IDataModel
            // type. A null result passes the cast and leaves this view model unchanged.
            tt = (ContactTimeTracker)tt.GetCurrentContactTimeTracker(fcnId);
            if (tt != null)
            {
                this.ToViewModel(tt);
                this.GetFarmContact();
            }
        }

        /// <summary>
        /// Uses no state of this instance. It keeps the records whose start falls on the same
        /// calendar day as date, comparing only year, month and day, and adds up end minus start.
        /// For example, 08:00 to 12:30 adds 16200. A record from 23:00 to 01:00 the next day adds
        /// its full 7200 seconds to its start day.
        /// </summary>
        public double GetTotalWorkTimeInSeconds(DateTime date, int fcnId)
        {
            var ContactTimeTrackers = ContactTimeTracker.GetAllClockedOutRecords(fcnId);
            double totalSeconds = 0;

            if (ContactTimeTrackers != null)
            {
                foreach (var tt in ContactTimeTrackers)
                {
                    if (tt.ctr_start_time.Year.Equals(date.Year) &&
                        tt.ctr_start_time.Month.Equals(date.Month) &&
                        tt.ctr_start_time.Day.Equals(date.Day))
                    {
                        // DateTime? minus DateTime gives a null TimeSpan? when the end time is
                        // missing, so such records add nothing.
                        var difference = tt.ctr_end_time - tt.ctr_start_time;
                        if (difference != null)
                        {
                            totalSeconds += difference.Value.TotalSeconds;
                        }
                    }
                }
            }
            return totalSeconds;
        }

        public static List<ContactTimeTrackerViewModel> GetContactTimeTrackersByFarmContactId(int fcnId)
        {
            var contactTimeTrackers = new List<ContactTimeTrackerViewModel>();
            var contactTimeTrackersDms = ContactTimeTracker.GetContactTimeTrackerRecordsByFarmContactId(fcnId);

            if (contactTimeTrackersDms != null)
            {
                foreach (var ctt in contactTimeTrackersDms)
                {
                    // Built with the default constructor and ToViewModel, without GetFarmContact,
                    // so FirstName, LastName, Picture and Relationship stay null.
                    var cttVm = new ContactTimeTrackerViewModel();
                    cttVm.ToViewModel(ctt);
                    contactTimeTrackers.Add(cttVm);
                }
                return contactTimeTrackers;
            }
            // A null result from the data layer becomes an empty list, so callers never get null.
            return new List<ContactTimeTrackerViewModel>();
        }

        public static List<ContactTimeTrackerViewModel> GetContactTimeTrackerRecordsByDate(int fcnId,
            DateTimeOffset d)
        {
            var ctts = ContactTimeTracker.GetContactTimeTrackerRecordsByDate(fcnId, d);
            var timeTracker = new List<ContactTimeTrackerViewModel>();

            if (ctts != null)
            {
                foreach (var t in ctts)
                {
                    var ttVm = new ContactTimeTrackerViewModel();
                    ttVm.ToViewModel(t);
                    timeTracker.Add(ttVm);
                }
                return timeTracker;
            }
            return new List<ContactTimeTrackerViewModel>();
        }

		/// <summary>
		/// The contact is looked up from FcnId, so each record shows the details of its own
		/// farm contact.
		/// </summary>
		public void GetFarmContact()
        {
            // fcnt was just constructed, so the null test below always passes. The values copied
            // are whatever FarmContactViewModel.Get left in it.
            var fcnt = new FarmContactViewModel();

			fcnt.Get(this.FcnId);
			if(fcnt != null)
			{
				this.FirstName = fcnt.FirstName;
				this.LastName = fcnt.LastName;
				this.Picture = fcnt.Picture;
				this.Relationship = fcnt.Relationship;
			}
        }
    }
}
