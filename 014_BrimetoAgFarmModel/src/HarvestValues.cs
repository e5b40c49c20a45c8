/*
 * Nullable harvest figures for one sample. After CalculateValues, null means the value was neither
 * read from the sample nor derivable. Wet and dry mass and yield are kept apart.
 */
namespace Brimeto.Ag.FarmModel
{
    public class HarvestValues
    {
        public double? Duration { get; set; }

        public double? Width { get; set; }

        public double? Distance { get; set; }

        public double? Area { get; set; }

        public double? Speed { get; set; }

        public double? Flow { get; set; }

        public double? Moisture { get; set; }

        public double? WetMass { get; set; }

        public double? DryMass { get; set; }

        public double? WetMassYield { get; set; }

        public double? DryMassYield { get; set; }
    }
}
