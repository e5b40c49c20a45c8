/*
 * Maps a SessionOperator record to a view model and back. The record links a farm contact to a
 * session, with a duration and costs. Loading copies the sno_ columns and looks up the farm
 * contact for name and picture, which are shown but never written back. Insert, Update and Delete
 * act on the private model, which stays null after the default constructor until Insert or a
 * lookup method sets it. Insert takes a new key before copying.
 */
using Mitevex.Core.Util;
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class SessionOperatorViewModel : IViewModel, ISearchable
    {
        private IDataModel model { get; set; }


        #region IViewModel Implementation

        public int Id { get; set; }

        /// <summary>
        /// Key copied to and from sno_id.
        /// </summary>
        public long ID { get; set; }

        public long SessionID { get; set; }

        /// <summary>
        /// Farm contact key. Loading uses it to fetch the contact's name and picture.
        /// </summary>
        public int FarmContactID { get; set; }

        public double Duration { get; set; }

        public decimal UnitCost { get; set; }

        public decimal TotalCost { get; set; }

        /// <summary>
        /// Display-only contact details, filled on load and neither saved nor serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string FirstName { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        public string LastName { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        public string Picture {get;set;}

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue1 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue2 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue3 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public DateTime? SearchDate { get { return DateTime.Now; } }

        [Newtonsoft.Json.JsonIgnore()]
        public bool IsSelected { get; set; }

        #endregion

        #region Constructors

        public SessionOperatorViewModel()
        {
            IsSelected = false;
        }

        public SessionOperatorViewModel(IDataModel model)
        {
            IsSelected = false;
            this.model = model;
            this.ToViewModel(model);

        }

        #endregion

        #region Model methods

        /// <summary>
        /// FarmContactViewModel.GetById must return a contact for FarmContactID, because the name
        /// and picture are read from it.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionOperator;
            if (tmpmodel != null)
            {
                this.ID = tmpmodel.sno_id;
                this.SessionID = tmpmodel.sno_ssn_id;
                this.FarmContactID = tmpmodel.sno_fcn_id;
                this.Duration = tmpmodel.sno_duration;
                this.UnitCost = tmpmodel.sno_unit_cost;
                this.TotalCost = tmpmodel.sno_total_cost;


                FarmContactViewModel avm = FarmContactViewModel.GetById(this.FarmContactID);
                this.FirstName = avm.FirstName;
                this.LastName = avm.LastName;
                this.Picture = avm.Picture;
            }
        }

        /// <summary>
        /// Writes only the sno_ columns; FirstName, LastName and Picture are not stored.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionOperator;
            if (tmpmodel != null)
            {
                tmpmodel.sno_id = this.ID;
                tmpmodel.sno_ssn_id = this.SessionID;
                tmpmodel.sno_fcn_id = this.FarmContactID;
                tmpmodel.sno_duration = this.Duration;
                tmpmodel.sno_unit_cost = this.UnitCost;
                tmpmodel.sno_total_cost = this.TotalCost;
            }
        }

        public IDataModel FromViewModel()
        {
            var model = new SessionOperator();
            FromViewModel(model);
            return model;
        }

        public void Get(int id)
        {
            return;
        }

        /// <summary>
        /// Creates a record if none is held, then assigns a new sno_id from
        /// Database.Instance.GetNextNegativeId before copying and inserting.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {   
                this.model = new SessionOperator();
            }
            this.ID = Database.Instance.GetNextNegativeId("SessionOperator", "sno_id");
            this.FromViewModel(this.model);
            this.model.Insert();

        }

        /// <summary>
        /// Needs a held record from the model constructor, a lookup method or Insert.
        /// </summary>
        public void Update()
        {
            this.FromViewModel(this.model);
            this.model.Update();
        }


        public void Delete()
        {
            this.model.Delete();
        }
        #endregion

        #region extensions
        /// <summary>
        /// Loads the record found by farm contact id through GetByFarmContactID and refreshes the
        /// properties.
        /// </summary>
        public void GetFarmContactID(int id)
        {
            this.model = new SessionOperator().GetByFarmContactID(id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Loads the record for the given contact and session pair and refreshes the properties.
        /// </summary>
        public void GetByFarmContactIdAndSessionId(long farmContactId,long sessionId)
        {
            this.model = new SessionOperator().GetByFarmContactIDAndSessionID(farmContactId, sessionId);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Builds one view model per record for the session, and each one does its own contact
        /// lookup.
        /// </summary>
        public static List<SessionOperatorViewModel> GetBySessionID(long id)
        {
            return SessionOperator.GetBySessionID(id).
                Select(x => new SessionOperatorViewModel(x)).ToList();
        }
        #endregion

    }
}
