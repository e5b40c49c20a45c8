/*
 * A Settings subclass that adds one property, the combine dynamics setup, whose default comes from
 * CombineDynamicsSetup.GetDefault.
 */
using System.ComponentModel;
using Brimeto.Ag.FarmModel.CombineDynamics;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    public class JDReaderSettings : Settings
    {
        [Description("Combine Dynamics")]
        [StaticDefaultValue(typeof(CombineDynamicsSetup), nameof(CombineDynamicsSetup.GetDefault))]
        public CombineDynamicsSetup CombineDynamicsSetup { get; set; }
    }
}
