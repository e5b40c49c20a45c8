/*
 * Keyed set of logged samples with its SensorUse list; both collections start empty, and
 * MaximumWidth is optional.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class DataSet : BaseObject
    {
        public DataSet(string key) : base(key)
        {
            Samples = new SampleList();
            SensorUses = new List<SensorUse>();
        }

        public List<SensorUse> SensorUses { get; set; }

        public SampleList Samples { get; set; }

        public double? MaximumWidth { get; set; }
    }
}
