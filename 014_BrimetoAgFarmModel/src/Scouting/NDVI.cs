using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Scouting
{
    /// <summary>
    /// A scouting flag holding crop-sensor readings and the rates derived from them; every key read
    /// in the constructor must be present.
    /// </summary>
    public class NDVI : ScoutObject
    {
        /// <summary>
        /// Keys are read by indexer, so a missing key throws KeyNotFoundException; a null value
        /// throws on ToString. The crop key carries a leading backslash and must match the source
        /// exactly.
        /// </summary>
        public NDVI(Dictionary<string, object> values)
            : base(values) {
            Crop = values["\\Crop"].ToString();
            NDVIRef = Helper.ToDouble( values["NDVI_ref"]);
            NDVIFp = Helper.ToDouble(values["NDVI_fp"]);
            NDVISoil = Helper.ToDouble(values["NDVI_soil"]);
            // Convert.ToInt32 rounds fractional values to the nearest even integer and throws on
            // non-numeric text.
            NUEPer = Convert.ToInt32(values["NUE_per"]);
            MaxYield = Convert.ToInt32(values["MaxYield"]);
            RespIndex = Helper.ToDouble(values["RespIndex"]);
            NRate = Helper.ToDouble(values["NRate"]);
            CropNper = Helper.ToDouble(values["Crop_Nper"]);
            // ConvFact is stored as a double and parsed as a double here, so any fraction in the
            // source is kept.
            ConvFact = Helper.ToDouble(values["ConvFact"]);
            NRateUnit = GetUnit(values["NRateUnit"].ToString());
            YieldUnit = GetUnit(values["YieldUnit"].ToString());
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any other spelling, including extra spaces, maps
        /// to UNKNOWN rather than throwing.
        /// </summary>
        private Units GetUnit(string p)
        {
            switch(p)
            {
                case "lb/ac":
                    return Units.lb_ac;
                case "bu/ac":
                    return Units.bu_ac;
                default:
                    return Units.UNKNOWN;
            }
        }

        /// <summary>
        /// Gets or sets the name of the crop
        /// </summary>
        public string Crop { get; set; }

        /// <summary>
        /// Gets or sets the ndvi value in the reference strip
        /// </summary>
        public double NDVIRef { get; set; }

        /// <summary>
        /// Gets or sets the ndvi value in the farmer practice strip
        /// </summary>
        public double NDVIFp { get; set; }

        /// <summary>
        /// Gets or sets the nitrogen use efficiency (as a percentage)
        /// </summary>
        public int NUEPer { get; set; }

        /// <summary>
        /// Gets or sets the maximum yield
        /// </summary>
        public int MaxYield { get; set; }

        /// <summary>
        /// Gets or sets the response index
        /// </summary>
        public double RespIndex { get; set; }

        /// <summary>
        /// Gets or sets the nitrogen rate
        /// </summary>
        public double NRate { get; set; }

        /// <summary>
        /// Gets or sets the crop nutrient requirement
        /// </summary>
        public double CropNper { get; set; }

        /// <summary>
        /// Gets or sets the conversion factor
        /// </summary>
        public double ConvFact { get; set; }

        /// <summary>
        /// Gets or sets the nitrogen rate unit
        /// </summary>
        public Units NRateUnit { get; set; }

        /// <summary>
        /// Gets or sets the yield rate unit
        /// </summary>
        public Units YieldUnit { get; set; }

        /// <summary>
        /// Gets or sets the NDVI value of the bare soil
        /// </summary>
        public double NDVISoil { get; set; }
    }
}
