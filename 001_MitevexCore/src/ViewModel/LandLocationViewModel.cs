/*
 * Wraps a LandLocation record for editing: ToViewModel copies its fifteen columns into properties
 * and FromViewModel copies them back. Insert and InsertForBin both give the record a new negative
 * id before saving, and InsertForBin then links the new location to a bin. GetByBinId loads the
 * location linked to a bin. Update and Delete act on the stored model, which the model
 * constructor, Get or an insert must have set.
 */
using System;
using Mitevex.Core.ViewModel;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class LandLocationViewModel : IViewModel
    {
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public string Quarter { get; set; }
        public decimal? Section { get; set; }
        public decimal? Township { get; set; }
        public decimal? Range { get; set; }
        public string Meridian { get; set; }
        public decimal? Rm { get; set; }
        public string OnQuarter { get; set; }
        public string Lot { get; set; }
        public string Concession { get; set; }
        public string Role { get; set; }
        public string GPSLat { get; set; }
        public string GPSLong { get; set; }
        public Decimal? Acres { get; set; }
        public string Description { get; set; }

        public LandLocationViewModel()
        {
        }

        public LandLocationViewModel(IDataModel model)
        {
            this.model = model;
            this.ToViewModel(model);
        }

        /// <summary>
        /// A null or non-LandLocation model leaves the properties unchanged.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            LandLocation m = model as LandLocation;
            if (m != null)
            {
                this.Id = m.loc_Id;
                this.Quarter = m.loc_Quarter;
                this.Section = m.loc_Section;
                this.Township = m.loc_Township;
                this.Range = m.loc_Range;
                this.Meridian = m.loc_Meridian;
                this.Rm = m.loc_Rm;
                this.OnQuarter = m.loc_OnQuarter;
                this.Lot = m.loc_Lot;
                this.Concession = m.loc_Concession;
                this.Role = m.loc_Role;
                this.GPSLat = m.loc_GPSLat;
                this.GPSLong = m.loc_GPSLong;
                this.Acres = m.loc_Acres;
                this.Description = m.loc_Description;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            LandLocation m = model as LandLocation;
            if (m != null)
            {
                m.loc_Id = this.Id;
                m.loc_Quarter = this.Quarter;
                m.loc_Section = this.Section;
                m.loc_Township = this.Township;
                m.loc_Range = this.Range;
                m.loc_Meridian = this.Meridian;
                m.loc_Rm = this.Rm;
                m.loc_OnQuarter = this.OnQuarter;
                m.loc_Lot = this.Lot;
                m.loc_Concession = this.Concession;
                m.loc_Role = this.Role;
                m.loc_GPSLat = this.GPSLat;
                m.loc_GPSLong = this.GPSLong;
                m.loc_Acres = this.Acres;
                m.loc_Description = this.Description;
            }
        }

        public IDataModel FromViewModel()
        {
            LandLocation m = new LandLocation();
            FromViewModel(m);
            return m;
        }

        /// <summary>
        /// Replaces the stored model with the loaded record, so Update and Delete act on it.
        /// </summary>
        public void Get(int Id)
        {
            this.model = new LandLocation().Get(Id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Returns null, not an empty view model, when the bin has no location.
        /// </summary>
        public static LandLocationViewModel GetByBinId(int binId)
        {
            LandLocation loc = LandLocation.GetByBinId(binId);
            if (loc != null)
                return new LandLocationViewModel(loc);
            else
                return null;
        }

        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new LandLocation();
            }
            // Any existing Id is overwritten with a new negative one. This must happen before
            // FromViewModel so the key is copied into loc_Id.
            this.Id = Database.Instance.GetNextNegativeId("LandLocation", "loc_Id");
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void InsertForBin(int binId)
        {
            if (this.model == null)
            {
                this.model = new LandLocation();
            }
            this.Id = Database.Instance.GetNextNegativeId("LandLocation", "loc_Id");
            this.FromViewModel(this.model);
            this.model.Insert();

            // The link is made only after the location row is inserted, and it uses the Id
            // assigned above.
            FarmBinLandLocation.InsertForLocationAndBin(Id, binId);
        }

        /// <summary>
        /// Needs a stored model. FromViewModel copies every property into it, Id included, before
        /// saving.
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
    }
}
