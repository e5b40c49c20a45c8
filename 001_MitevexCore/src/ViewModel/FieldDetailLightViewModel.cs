using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Light view model of a field in a crop year, for lists and the farm map; read only.
    /// </summary>
    public class FieldDetailLightViewModel
    {
        public int Id { get; set; }
        public int CropYear { get; set; }
        public string Name { get; set; }
        public int? GfmId { get; set; }
        public decimal? Area { get; set; }
        public int? IntendedCropId { get; set; }
        public int? ActualCropId { get; set; }
        public string IntendedCropName { get; set; }
        public string ActualCropName { get; set; }
        public byte ParentType { get; set; }
        public decimal? GpsLat { get; set; }
        public decimal? GpsLong { get; set; }
        public List<FieldLocationViewModel> Locations { get; set; }

        public FieldDetailLightViewModel()
        {
            Locations = new List<FieldLocationViewModel>();
        }

        public FieldDetailLightViewModel(FieldDetailLight model) : this()
        {
            this.Id = model.fld_id;
            this.CropYear = model.fld_crop_year;
            this.Name = model.fld_name;
            this.GfmId = model.fld_gfm_id;
            this.Area = model.fld_area;
            this.IntendedCropId = model.fld_intended_crop_id;
            this.ActualCropId = model.fld_actual_crop_id;
            this.IntendedCropName = model.fld_intended_crop_name;
            this.ActualCropName = model.fld_actual_crop_name;
            this.ParentType = model.fld_parent_type;
            this.GpsLat = model.fld_gps_lat;
            this.GpsLong = model.fld_gps_long;
        }

        /// <summary>
        /// Loads the field's legal land locations of the crop year into Locations, with their lat
        /// and lon set from the GPS texts.
        /// </summary>
        public void GetAllLocations()
        {
            var locations = FieldLocation.GetByFieldIdAndCropYear(this.Id, this.CropYear);
            this.Locations = locations == null ? new List<FieldLocationViewModel>() : locations.Select(x => new FieldLocationViewModel(x)).ToList();
            // The map reads lat and lon, which FieldLocationViewModel fills only in its ShortGpsLat
            // and ShortGpsLon getters; they are parsed the same way here.
            this.Locations.ForEach(x => { Decimal.TryParse(x.GpsLat, out x.lat); Decimal.TryParse(x.GpsLong, out x.lon); });
        }

        public static List<FieldDetailLightViewModel> GetAllByFarmIdAndYearLight(int farmId, int year)
        {
            return FieldDetailLight.GetAllByFarmIdAndCropYear(farmId, year).Select(x => new FieldDetailLightViewModel(x)).ToList();
        }

        /// <summary>
        /// The field in the crop year, or null when it is not stored.
        /// </summary>
        public static FieldDetailLightViewModel GetByIdAndYearLight(int fieldId, int cropYear)
        {
            var field = FieldDetailLight.GetByFieldIdAndCropyear(fieldId, cropYear);
            return field == null ? null : new FieldDetailLightViewModel(field);
        }
    }
}
