/*
 * One operation: its group id and own integer id, its class, the values set for it and the product
 * it uses.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One operation of a task.
    /// </summary>
    public class Operation
    {
        public int GroupId { get; set; }

        public int Id { get; set; }

        public DefinedTypeValue OperationClass { get; set; }

        /// <summary>
        /// The list is null until it is assigned.
        /// </summary>
        public List<OperationValue> OperationValues { get; set; }

        public ProductUse ProductUse { get; set; }
    }
}
