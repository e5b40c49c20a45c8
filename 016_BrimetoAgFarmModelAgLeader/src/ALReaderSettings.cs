/*
 * Reader settings adding a Combine Dynamics setup, whose default comes from
 * CombineDynamicsSetup.GetDefault through the StaticDefaultValue attribute.
 */
using System.ComponentModel;

using Brimeto.Ag.FarmModel.CombineDynamics;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    public class ALReaderSettings : Settings
    {
        [Description("Combine Dynamics")]
        [StaticDefaultValue(typeof(CombineDynamicsSetup), nameof(CombineDynamicsSetup.GetDefault))]
        public CombineDynamicsSetup CombineDynamicsSetup { get; set; }
    }
}
