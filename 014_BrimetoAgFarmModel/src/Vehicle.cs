/*
 * A vehicle identified by a key, with a type, a model and a manufacturer.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Vehicle : BaseObject
    {
        public Vehicle(string key) : base(key)
        {
        }

        public VehicleType Type { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
    }
}
