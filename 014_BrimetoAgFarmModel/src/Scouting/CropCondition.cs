/*
 * Builds a crop-condition scouting record from a keyed value map. The map goes to the base type
 * first, and then crop, growth stage, plant count and condition are read from it.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Scouting
{
    public class CropCondition : ScoutObject
    {
        public string Crop { get; set; }
        public string GrowthStage { get; set; }
        public string Condition { get; set; }
        public int PlantCount { get; set; }

        public CropCondition(Dictionary<string, object> values) : base(values)
        {
            // Each lookup throws if its key is absent, and ToString throws on a null value.
            Crop = values["\\Crop"].ToString();
            GrowthStage = values["\\GrowthStg"].ToString();
            // Convert.ToInt32 throws on text that is not a whole number.
            PlantCount = Convert.ToInt32(values["PlantCount"]);
            Condition = values["\\Condition"].ToString();
        }

    }
}
