/*
 * Commodity product recording the Crop grown, plus optional StandardMoisture and Density values.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Commodity : Product
    {
        public Commodity(string key) : base(key) { }

        public Crop CropGrown { get; set; }

        public double? StandardMoisture { get; set; }

        public double? Density { get; set; }
    }
}
