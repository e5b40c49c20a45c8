/*
 * Maps a SessionCondition record to a view model and back. The record holds wind, sky,
 * temperature, humidity, soil, growth stage and application method for one session. Each snc_
 * column is copied to one property, and nulls pass through unchanged. The private model holds the
 * record that Insert, Update and Delete act on. After the default constructor it stays null until
 * Insert, Get or GetBySessionID sets it.
 */
using Mitevex.Core.DataModel;
using System;

namespace Mitevex.Core.ViewModel
{
    public class SessionConditionViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// The record acted on by Insert, Update and Delete. The model constructor, the load
        /// methods and Insert set it.
        /// </summary>
        private IDataModel model { get; set; }


        #region IViewModel Implementation

        public int Id { get; set; }

        /// <summary>
        /// Key copied to and from snc_id.
        /// </summary>
        public long ID { get; set; }

        public long SessionID { get; set; }

        /// <summary>
        /// Readings that were not recorded stay null, and both mapping methods copy them as they
        /// are.
        /// </summary>
        public DateTime? RecordedUTC { get; set; }

        public double? WindDirection { get; set; }

        public double? WindSpeed { get; set; }

        public double? WindGustSpeed { get; set; }

        public string SkyConditions { get; set; }

        public double? Temperature { get; set; }

        public double? Humidity { get; set; }

        public string SoilConditions { get; set; }

        public string SoilType { get; set; }

        public string GrowthStage { get; set; }

        public string AppMethod { get; set; }

        /// <summary>
        /// All three search display slots are empty for conditions.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue1 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue2 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue3 { get { return string.Empty; } }

        /// <summary>
        /// Returns the current local time on each read; no date is stored.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime? SearchDate { get { return DateTime.Now; } }
        #endregion

        #region Constructors

        public SessionConditionViewModel()
        {
        }

        /// <summary>
        /// Wraps the given record and fills the properties from it. A model that is not a
        /// SessionCondition leaves them at their defaults.
        /// </summary>
        public SessionConditionViewModel(IDataModel model)
        {
            this.model = model;
            this.ToViewModel(model);

        }

        #endregion

        #region Model methods

        public void ToViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionCondition;
            if (tmpmodel != null)
            {
                this.ID = tmpmodel.snc_id;
                this.SessionID = tmpmodel.snc_ssn_id;
                this.RecordedUTC = tmpmodel.snc_recorded_utc;
                this.WindDirection = tmpmodel.snc_wind_direction;
                this.WindSpeed = tmpmodel.snc_wind_speed;
                this.WindGustSpeed = tmpmodel.snc_wind_gust_speed;
                this.SkyConditions = tmpmodel.snc_sky_conditions;
                this.Temperature = tmpmodel.snc_temperature;
                this.Humidity = tmpmodel.snc_humidity;
                this.SoilConditions = tmpmodel.snc_soil_conditions;
                this.SoilType = tmpmodel.snc_soil_type;
                this.GrowthStage = tmpmodel.snc_growth_stage;
                this.AppMethod = tmpmodel.snc_app_method;
            }
        }

        /// <summary>
        /// Every column is overwritten, including snc_id, so ID must hold the record's key before
        /// Update.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            var tmpmodel = model as SessionCondition;
            if (tmpmodel != null)
            {
                tmpmodel.snc_id = this.ID;
                tmpmodel.snc_ssn_id = this.SessionID;
                tmpmodel.snc_recorded_utc = this.RecordedUTC;
                tmpmodel.snc_wind_direction = this.WindDirection;
                tmpmodel.snc_wind_speed = this.WindSpeed;
                tmpmodel.snc_wind_gust_speed = this.WindGustSpeed;
                tmpmodel.snc_sky_conditions = this.SkyConditions;
                tmpmodel.snc_temperature = this.Temperature;
                tmpmodel.snc_humidity = this.Humidity;
                tmpmodel.snc_soil_conditions = this.SoilConditions;
                tmpmodel.snc_soil_type = this.SoilType;
                tmpmodel.snc_growth_stage = this.GrowthStage;
                tmpmodel.snc_app_method = this.AppMethod;
            }
        }

        /// <summary>
        /// Builds a new SessionCondition from the properties without changing the held record.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var model = new SessionCondition();
            FromViewModel(model);
            return model;
        }

        /// <summary>
        /// Loads the condition for a session id and refreshes the properties from it.
        /// </summary>
        public void GetBySessionID(long id)
        {
            this.model = new SessionCondition().GetBySessionID(id);
            this.ToViewModel(this.model);
        }

        public void Get(int id)
        {
            this.model = new SessionCondition().Get(id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Creates a record if none is held, then assigns a new snc_id from
        /// Database.Instance.GetNextNegativeId before copying and inserting.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new SessionCondition();
            }
            this.ID = Database.Instance.GetNextNegativeId("SessionCondition", "snc_id");
            this.FromViewModel(this.model);
            this.model.Insert();

        }

        /// <summary>
        /// Needs a held record from the model constructor, a load method or Insert.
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

    }
}
