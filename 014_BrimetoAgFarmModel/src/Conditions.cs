/*
 * Property bag of weather and soil state: wind direction and wind and gust speeds (named for
 * degrees and KPH), sky, temperature, humidity, soil condition and type, growth stage, AppMethod
 * and free-text notes.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Conditions
    {
        public double WindDirectionDEG { get; set; }

        public double WindSpeedKPH { get; set; }

        public double WindGustSpeedKPH { get; set; }

        public SkyCondition SkyCondition { get; set; }

        public double Temperature { get; set; }

        public double Humidity { get; set; }

        public SoilCondition SoilCondition { get; set; }

        public SoilType SoilType { get; set; }

        public string GrowthStage { get; set; }

        public string AppMethod { get; set; }

        public string OtherNotes { get; set; }
    }
}
