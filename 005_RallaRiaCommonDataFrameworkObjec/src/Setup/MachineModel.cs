/*
 * A machine model: an integer model id, the function types it offers, its settings and its machine
 * type.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A model of machine.
    /// </summary>
    public class MachineModel : UniqueEntity
    {
        public int ModelId { get; set; }

        /// <summary>
        /// The choices are typed values; the list is null until it is assigned.
        /// </summary>
        public List<DefinedTypeValue> FunctionTypeChoices { get; set; }

        public MachineDefinition MachineDefinition { get; set; }

        public MachineType MachineType { get; set; }
    }
}
