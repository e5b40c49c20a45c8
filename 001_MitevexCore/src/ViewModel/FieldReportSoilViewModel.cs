/*
 * Maps one soil sample of a field report (a FieldReportSoil row) to and from an editable view
 * object, and supplies its search display values. The model constructor and Get keep the loaded
 * data model in a private field, which Update and Delete then write through. Insert creates a
 * model when none is held and assigns a fresh negative id before saving. Compare and Clone support
 * change detection against a copy.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class FieldReportSoilViewModel : IViewModel, ISearchable
    {
        private IDataModel model {get;set;}

		public int Id { get; set; }
		public int FrpId {get;set;}
        public string SoilSampleMethod { get; set; }
        public decimal? SoilTemperature { get; set; }
        public string SoilTemperatureUnit { get; set; }
        public string SoilSampleLocation { get; set; }
        public decimal? GpsLat { get; set; }
        public decimal? GpsLong { get; set; }
        public decimal? MoistureCapacityPercent { get; set; }
        public string MoistureGrade { get; set; }

        public string DisplayValue1 { get { return SoilSampleLocation; } }
        public string DisplayValue2 { get { return MoistureGrade; } }
        /// <summary>
        /// Concatenation turns a null temperature or unit into empty text: 12.5 with unit "C" shows
        /// "12.5°C", and if both are null only "°" is shown.
        /// </summary>
        public string DisplayValue3 { get { return (SoilTemperature + "°" + SoilTemperatureUnit); } }
        public DateTime? SearchDate { get { return null; } }

        public FieldReportSoilViewModel() { }

        public FieldReportSoilViewModel(IDataModel model)
        {
			this.model = model;
			ToViewModel(model);
        }

        /// <summary>
        /// Returns true at the first differing value among FrpId and the eight sample fields, and
        /// false when all match; Id is not compared. Nullable values are equal when both are null,
        /// and decimals compare by value, so 1.0 equals 1.00.
        /// </summary>
        public bool Compare(FieldReportSoilViewModel target)
		{
			bool ischange = false;

			if (FrpId == target.FrpId) ischange = false;
			else return true;
            if (SoilSampleMethod == target.SoilSampleMethod) ischange = false;
            else return true;
            if (SoilTemperature == target.SoilTemperature) ischange = false;
            else return true;
            if (SoilTemperatureUnit == target.SoilTemperatureUnit) ischange = false;
            else return true;
            if (SoilSampleLocation == target.SoilSampleLocation) ischange = false;
            else return true;
            if (GpsLat == target.GpsLat) ischange = false;
            else return true;
            if (GpsLong == target.GpsLong) ischange = false;
            else return true;
            if (MoistureCapacityPercent == target.MoistureCapacityPercent) ischange = false;
            else return true;
            if (MoistureGrade == target.MoistureGrade) ischange = false;
            else return true;

			return ischange;
		}

		/// <summary>
		/// The copy has Id 0 and holds no data model.
		/// </summary>
		public FieldReportSoilViewModel Clone()
		{
			return new FieldReportSoilViewModel
			{
				FrpId = this.FrpId, 
				SoilSampleMethod = this.SoilSampleMethod, 
				SoilTemperature = this.SoilTemperature, 
				SoilTemperatureUnit = this.SoilTemperatureUnit, 
				SoilSampleLocation = this.SoilSampleLocation, 
				GpsLat = this.GpsLat, 
				GpsLong = this.GpsLong, 
				MoistureCapacityPercent = this.MoistureCapacityPercent, 
				MoistureGrade = this.MoistureGrade, 

			};
		}

		public void ToViewModel(IDataModel model)
        {
			FieldReportSoil n = model as FieldReportSoil;
            if (n != null)
            {
				Id = n.frs_id;
				FrpId = n.frs_frp_id;
				SoilSampleMethod = n.frs_soil_sample_method;
				SoilTemperature = n.frs_soil_temperature;
				SoilTemperatureUnit = n.frs_soil_temperature_unit;
				SoilSampleLocation = n.frs_soil_sample_location;
				GpsLat = n.frs_gps_lat;
				GpsLong = n.frs_gps_long;
				MoistureCapacityPercent = n.frs_moisture_capacity_percent;
				MoistureGrade = n.frs_moisture_grade;
            }
        }
        
        public void FromViewModel(IDataModel model)
        {
			FieldReportSoil n = model as FieldReportSoil;
			if (n != null)
			{
				n.frs_id = Id;
				n.frs_frp_id = FrpId;
				n.frs_soil_sample_method = SoilSampleMethod;
				n.frs_soil_temperature = SoilTemperature;
				n.frs_soil_temperature_unit = SoilTemperatureUnit;
				n.frs_soil_sample_location = SoilSampleLocation;
				n.frs_gps_lat = GpsLat;
				n.frs_gps_long = GpsLong;
				n.frs_moisture_capacity_percent = MoistureCapacityPercent;
				n.frs_moisture_grade = MoistureGrade;
			}
		}

		public IDataModel FromViewModel()
		{
			var ret = new FieldReportSoil();
			FromViewModel(ret);
			return ret;
		}

		#region IViewModel
		public void Get(int Id)
		{
			model = new FieldReportSoil().Get(Id);
			ToViewModel(model);
		}

		public static List<FieldReportSoilViewModel> GetAllByReportId(int reportId)
		{
            // Each row goes through the model constructor, so every item can update or delete its
            // own row.
            return FieldReportSoil.GetByFieldReport(reportId).Select(x => new FieldReportSoilViewModel(x)).ToList();
		}

		public void Insert()
		{
			if (model == null)
			{
				model = new FieldReportSoil();
			}
            // The key comes from GetNextNegativeId for the FieldReportSoil frs_id column. It
            // replaces any current Id before the values are copied and inserted.
            Id = Database.Instance.GetNextNegativeId("FieldReportSoil", "frs_id");

			FromViewModel(model);
			model.Insert();
		}

		public void Update()
		{
			FromViewModel(model);
			model.Update();
		}

		public void Delete()
		{
			model.Delete();
		}
		#endregion
    }
}
