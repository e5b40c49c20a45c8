/*
 * Read-only view of one session's recorded conditions. Each property reads the matching column of
 * the SessionCondition passed in at construction, and does so on every access, so later changes to
 * that record show through.
 */
using Mitevex.Core.DataModel;

namespace CalraTro
{
    public class MitevexCondition
    {
        SessionCondition _sessionCondition;

        public MitevexCondition(SessionCondition sessionCondition)
        {
            // A null record is accepted here and fails only when a property is read.
            _sessionCondition = sessionCondition;
        }

        public string AppMethod { get { return _sessionCondition.snc_app_method; } }
        public string SkyConditions { get { return _sessionCondition.snc_sky_conditions; } }
        public string SoilConditions { get { return _sessionCondition.snc_soil_conditions; } }
        public string SoilType { get { return _sessionCondition.snc_soil_type; } }
        public string GrowthStage { get { return _sessionCondition.snc_growth_stage; } }
        /// <summary>
        /// The weather readings are nullable, so null means no value was recorded, not zero.
        /// </summary>
        public double? Humidity { get { return _sessionCondition.snc_humidity; } }
        public double? Temperature { get { return _sessionCondition.snc_temperature; } }
        public double? WindDirection { get { return _sessionCondition.snc_wind_direction; } }
        public double? WindGustSpeed { get { return _sessionCondition.snc_wind_gust_speed; } }
        public double? WindSpeed { get { return _sessionCondition.snc_wind_speed; } }
    }
}
