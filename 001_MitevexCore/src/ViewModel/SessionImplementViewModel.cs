/*
 * Maps a SessionImplement record to a view model and back. The record stores area in hectares and
 * cost per hectare, while the view edits both in the user's area unit. Loading copies the columns,
 * looks up the farm implement for its name, then derives DisplayArea and DisplayUnitCost. Saving
 * recomputes Area and UnitCost from those display values before writing, so the display values are
 * the ones stored. CopyFromImplementViewModel builds and inserts a session row from a farm
 * implement and the current session task in ViewModelBag.
 */
using Mitevex.Core.Util;
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class SessionImplementViewModel : IViewModel, ISearchable
    {
        private IDataModel model { get; set; }

        #region IViewModel Implementation

        public int Id { get; set; }

        /// <summary>
        /// Key copied to and from sni_id.
        /// </summary>
        public long ID;

        public long SessionID { get; set; }

        public long ImplementID { get; set; }

        /// <summary>
        /// Area in hectares. Only ToViewModel and ConvertDbAreaAndCost set it.
        /// </summary>
        public decimal Area { get; private set; }

        public decimal UnitCost { get; set; }

        /// <summary>
        /// Cost per display area unit, kept with its fraction, unlike the whole-number
        /// DisplayUnitCost of FarmImplementViewModel.
        /// </summary>
        public decimal DisplayUnitCost { get; set; }

        public decimal TotalCost { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue1 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue2 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue3 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public DateTime? SearchDate { get { return DateTime.Now; } }

        [Newtonsoft.Json.JsonIgnore()]
        public decimal DisplayArea { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        public bool IsSelected { get; set; }
        #endregion

        #region Constructors

        public SessionImplementViewModel()
        {
            IsSelected = false;
        }

        public SessionImplementViewModel(IDataModel model)
        {
            IsSelected = false;
            this.model = model;
            this.ToViewModel(model);
        }

        #endregion

        #region Model methods

        public void ToViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionImplement;
            if (tmpmodel != null)
            {
                this.ID = tmpmodel.sni_id;
                this.SessionID = tmpmodel.sni_ssn_id;
                this.ImplementID = tmpmodel.sni_cf_implement_id;
                this.Area = tmpmodel.sni_area;
                this.UnitCost = tmpmodel.sni_unit_cost;
                this.TotalCost = tmpmodel.sni_total_cost;


                // Every load fetches the farm implement by ImplementID, narrowed to int, and uses
                // only its name.
                FarmImplementViewModel avm = new FarmImplementViewModel();
                avm.Get((int)ImplementID);
                this.Name = avm.Name;
                this.ConvertDisplayAreaAndCost();
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionImplement;
            if (tmpmodel != null)
            {
                // UnitCost is recomputed from DisplayUnitCost on every save.
                // FarmImplementViewModel does this only when the value was edited.
                this.ConvertDbAreaAndCost();
                tmpmodel.sni_id = this.ID;
                tmpmodel.sni_ssn_id = this.SessionID;
                tmpmodel.sni_cf_implement_id = this.ImplementID;
                tmpmodel.sni_area = this.Area;
                tmpmodel.sni_unit_cost = this.UnitCost ;
                tmpmodel.sni_total_cost = this.TotalCost;
            }
        }

        public IDataModel FromViewModel()
        {
            var model = new SessionImplement();
            FromViewModel(model);
            return model;
        }

        public void Get(int id)
        {
            this.model = new SessionImplement().Get(id);
            this.ToViewModel(this.model);
        }

        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new SessionImplement();
            }
            // Creates a record if none is held, then assigns a new sni_id from
            // Database.Instance.GetNextNegativeId before copying and inserting.
            this.ID = Database.Instance.GetNextNegativeId("SessionImplement", "sni_id");
            this.FromViewModel(this.model);
            this.model.Insert();

        }

        public void Update()
        {
            this.FromViewModel(this.model);
            this.model.Update();
        }


        /// <summary>
        /// Needs a held record; after the default constructor, a load method or Insert must run
        /// first.
        /// </summary>
        public void Delete()
        {
            this.model.Delete();
        }
        #endregion

        #region extensions
        /// <summary>
        /// Loads the record for the implement id through SessionImplement.GetByImplementID and
        /// refreshes the properties.
        /// </summary>
        public void GetByImplementId(long id)
        {
            this.model = new SessionImplement().GetByImplementID(id);
            this.ToViewModel(this.model);
        }

        public void GetByImplementIdAndSessionId(long implementId, long sessionId)
        {
            this.model = new SessionImplement().GetByImplementIDAndSessionID(implementId, sessionId);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Builds one view model per record for the session, and each one looks up its farm
        /// implement.
        /// </summary>
        public static List<SessionImplementViewModel> GetBySessionId(long id)
        {
            return SessionImplement.GetBySessionID(id).
                Select(x => new SessionImplementViewModel(x)).ToList();
        }
        #endregion


        #region unit conversion

        /// <summary>
        /// Converts display cost back to cost per hectare by calling the display-cost conversion
        /// with the units swapped, hectares first.
        /// </summary>
        public void ConvertDbAreaAndCost()
        {
            // Moving to the DB area which is in hectares.
            this.Area = Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayArea);
            // The converted cost is kept exactly, fraction included.
            this.UnitCost = Unit.ConvertToDisplayAreaCost("ha", ViewModelBag.GetAreaUnit(), DisplayUnitCost).Value;
        }

        public void ConvertDisplayAreaAndCost()
        {
            this.DisplayArea = Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), Area);
            // Keeps the exact converted cost, so per-area costs that are not whole are shown
            // exactly.
            this.DisplayUnitCost = Unit.ConvertToDisplayAreaCost(ViewModelBag.GetAreaUnit(), "ha", UnitCost).Value;
        }

        #endregion

        /// <summary>
        /// Creates and inserts a session implement for the current session from a farm implement.
        /// ViewModelBag.CurrentSessionTask must be set. SessionID stays 0 when there is no current
        /// session id.
        /// </summary>
        public static void CopyFromImplementViewModel(FarmImplementViewModel implementViewModel)
        {
            SessionImplementViewModel sessionImplementViewModel = new SessionImplementViewModel();
            sessionImplementViewModel.DisplayUnitCost = implementViewModel.DisplayUnitCost;
            // This value never reaches the record, because Insert recomputes UnitCost from
            // DisplayUnitCost. DisplayUnitCost here is the farm implement's rounded-up cost.
            // Example: a display cost of 13 stores the back-conversion of 13, not the original
            // UnitCost.
            sessionImplementViewModel.UnitCost = implementViewModel.UnitCost;
            sessionImplementViewModel.ImplementID = implementViewModel.Id;
            sessionImplementViewModel.DisplayArea = ViewModelBag.CurrentSessionTask.DisplayArea;
            if (ViewModelBag.SessionId != null)
                sessionImplementViewModel.SessionID = ViewModelBag.SessionId.Value;
            // Insert assigns the key and writes DisplayArea converted to hectares.
            sessionImplementViewModel.Insert();
        }
    }
}
