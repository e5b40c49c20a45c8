/*
 * Maps a SessionAsset record to a view model and back. Area is stored in hectares but edited in
 * the user's area unit through DisplayArea. Loading copies the columns, looks up the linked asset
 * for its name and icon path, then derives DisplayArea. Saving first recomputes Area from
 * DisplayArea, so DisplayArea is the value that gets stored. The private model holds the record
 * for Insert, Update and Delete; after the default constructor it stays null until Insert or a Get
 * method sets it.
 */
using Mitevex.Core.Util;
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class SessionAssetViewModel : IViewModel, ISearchable
    {
        private IDataModel model { get; set; }


        #region IViewModel Implementation

        public int Id { get; set; }

        /// <summary>
        /// Key copied to and from sna_id.
        /// </summary>
        public long ID { get; set; }

        public long SessionID { get; set; }

        public long AssetID { get; set; }

        public double Duration { get; set; }

        /// <summary>
        /// Area in hectares from the record. Only ToViewModel and ConvertDbArea set it.
        /// </summary>
        public decimal Area { get; private set; }

        public decimal UnitCost { get; set; }

        public bool ChargeByArea { get; set; }

        public decimal TotalCost { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        public string Name { get; set; }

        public string LocalPath { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue1 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue2 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue3 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public DateTime? SearchDate { get { return DateTime.Now; } }

        /// <summary>
        /// Area in the unit from ViewModelBag.GetAreaUnit. The save path converts this value back
        /// into Area.
        /// </summary>
        public decimal DisplayArea { get; set;}

        [Newtonsoft.Json.JsonIgnore()]
        public bool IsSelected { get; set; }
        #endregion

        #region Constructors

        public SessionAssetViewModel()
        {
            IsSelected = false;
        }

        public SessionAssetViewModel(IDataModel model)
        {
            IsSelected = false;
            this.model = model;
            this.ToViewModel(model);
        }

        #endregion

        #region Model methods

        public void ToViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionAsset;
            if (tmpmodel != null)
            {
                this.ID = tmpmodel.sna_id;
                this.SessionID = tmpmodel.sna_ssn_id;
                this.AssetID = tmpmodel.sna_cf_asset_id;
                this.Duration = tmpmodel.sna_duration;
                this.Area = tmpmodel.sna_area;
                this.UnitCost = tmpmodel.sna_unit_cost;
                this.ChargeByArea = tmpmodel.sna_charge_by_area;
                this.TotalCost = tmpmodel.sna_total_cost;


                // Every load also fetches the asset by AssetID, narrowed to int, so a list costs
                // one asset lookup per row. The asset must have an AssetIcon.
                AssetViewModel avm = new AssetViewModel();
                avm.Get((int)AssetID);
                this.Name = avm.Name;
                this.LocalPath = avm.AssetIcon.LocalPath;
                this.ConvertDisplayArea();
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionAsset;
            if (tmpmodel != null)
            {
                // Runs before the columns are copied, so sna_area gets the hectare value of the
                // current DisplayArea.
                this.ConvertDbArea();
                tmpmodel.sna_id = this.ID;
                tmpmodel.sna_cf_asset_id = this.AssetID;

                tmpmodel.sna_ssn_id = this.SessionID;
                tmpmodel.sna_duration = this.Duration;
                tmpmodel.sna_area = (decimal)this.Area;
                tmpmodel.sna_unit_cost = this.UnitCost;
                tmpmodel.sna_charge_by_area = this.ChargeByArea;
                tmpmodel.sna_total_cost = this.TotalCost;
            }
        }

        public IDataModel FromViewModel()
        {
            var model = new SessionAsset();
            FromViewModel(model);
            return model;
        }

        public void Get(int id)
        {
            this.model = new SessionAsset().Get(id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Creates a record if none is held, then assigns a new sna_id from
        /// Database.Instance.GetNextNegativeId before copying and inserting.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new SessionAsset();
            }
            this.ID = Database.Instance.GetNextNegativeId("SessionAsset", "sna_id");
            this.FromViewModel(this.model);
            this.model.Insert();

        }

        /// <summary>
        /// Needs a held record. After the default constructor, Get, GetByAssetId,
        /// GetByAssetIdAndSessionId or Insert must run first.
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
        /// Loads the record for the asset id through SessionAsset.GetByAssetID and refreshes the
        /// properties.
        /// </summary>
        public void GetByAssetId(long id)
        {
            this.model = new SessionAsset().GetByAssetID(id);
            this.ToViewModel(this.model);
        }

        public void GetByAssetIdAndSessionId(long assetId, long sessionId)
        {
            this.model = new SessionAsset().GetByAssetIDAndSessionID(assetId, sessionId);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Builds one view model per record for the session, and each one loads its own asset.
        /// </summary>
        public static List<SessionAssetViewModel> GetBySessionId(long id)
        {
            return SessionAsset.GetBySessionID(id).
                Select(x => new SessionAssetViewModel(x)).ToList();
        }
        #endregion


        #region unit conversion

        /// <summary>
        /// Both conversions read the area unit at call time. If the unit changes between load and
        /// save, the save converts with the new unit.
        /// </summary>
        public void ConvertDbArea()
        {
            // Moving to the DB area which is in hectares.
            Area = Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayArea);
        }

        public void ConvertDisplayArea()
        {
            DisplayArea = Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), Area);
        }


        #endregion



    }
}
