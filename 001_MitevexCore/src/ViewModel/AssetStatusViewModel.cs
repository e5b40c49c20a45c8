/*
 * Holds the last reported position, field, speed, fuel and engine readings of one asset as plain
 * properties, copied from an AssetStatus record and back. Reading copies thirteen fields, but
 * writing copies only eight, so latitude, longitude, status, engine hours and updated time set
 * here do not reach the record. Insert gives the record a fresh negative id from the database
 * before saving. Update and Delete act on the record already held.
 */
using System;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class AssetStatusViewModel
    {
        /// <summary>
        /// Record that Insert, Update and Delete act on; it is null when the constructor is given
        /// null.
        /// </summary>
        DataModel.IDataModel model { get; set; }

        public int Id { get; set; }
        public String Name { get; set; }
        public DateTime UpdatedUTC { get; set; }
        public float Latitude { get; set; }
        public float Longitude { get; set; }
        public String FieldName { get; set; }
        public int? FieldId { get; set; }
        public float? Speed { get; set; }
        /// <summary>
        /// Heading is neither read from nor written to the record by the mapping methods.
        /// </summary>
        public float? Heading { get; set; }
        public String Status { get; set; }
        public int? EngineHours { get; set; }
        public int? FuelLevel { get; set; }
        public DateTime LastLocationUTC { get; set; }
        public DateTime LastFuelLevelUTC { get; set; }

        public AssetStatusViewModel()
        {
            this.model = new DataModel.AssetStatus();
        }
        public AssetStatusViewModel(DataModel.IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }
        public void ToViewModel(DataModel.IDataModel model)
        {
            // A null or differently typed record leaves every property as it was, which for a new
            // instance means zero, null or DateTime.MinValue.
            DataModel.AssetStatus mdl = model as DataModel.AssetStatus;
            if (mdl != null)
            {
                this.Id = mdl.ass_id;
                this.Name = mdl.ass_name;
                this.Speed = mdl.ass_speed;
                this.FuelLevel = mdl.ass_fuelLevel;
                this.FieldName = mdl.ass_fieldName;
                this.FieldId = mdl.ass_fieldId;
                this.LastLocationUTC = mdl.ass_lastLocationUTC;
                this.LastFuelLevelUTC = mdl.ass_lastFuelLevelUTC;
                this.Latitude = mdl.ass_latitude;
                this.Longitude = mdl.ass_longitude;
                this.EngineHours = mdl.ass_engineHours;
                this.Status = mdl.ass_status;
                this.UpdatedUTC = mdl.ass_updatedUTC;
            }
        }
        /// <summary>
        /// Writes only identity, name, speed, fuel, field and the two timestamps; the record's
        /// other columns keep their values.
        /// </summary>
        public void FromViewModel(DataModel.IDataModel model)
        {
            DataModel.AssetStatus mdl = model as DataModel.AssetStatus;
            if (mdl != null)
            {
                mdl.ass_id = this.Id;
                mdl.ass_name = this.Name;
                mdl.ass_speed = this.Speed;
                mdl.ass_fuelLevel = this.FuelLevel;
                mdl.ass_fieldName = this.FieldName;
                mdl.ass_fieldId = this.FieldId;
                mdl.ass_lastLocationUTC = this.LastLocationUTC;
                mdl.ass_lastFuelLevelUTC = this.LastFuelLevelUTC;
            }
        }

        public DataModel.IDataModel FromViewModel()
        {
            DataModel.AssetStatus mdl = new DataModel.AssetStatus();
            FromViewModel(mdl);
            return mdl;
        }

        /// <summary>
        /// Retrive object from database defined by id and then map data object to view model
        /// </summary>
        /// <param name="Id">Object to retrive from database</param>
        public void Get(int Id)
        {
            this.model = new Mitevex.Core.DataModel.AssetStatus().Get(Id);
            ToViewModel(this.model);
        }

        public void Insert()
        {
            if(model == null)
            {
                model = new DataModel.AssetStatus();
            }
            // The id is taken before FromViewModel so that the new value is what gets copied into
            // the record; for example, if the helper returns -5, the record is inserted with
            // ass_id -5.
            this.Id = DataModel.Database.Instance.GetNextNegativeId("AssetStatus", "ass_id"); 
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
    }
}
