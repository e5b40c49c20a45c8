/*
 * Describes one kind of logged value and can link both ways with its elements, since each
 * WorkingElement lists WorkingData and WorkingElements here lists elements back, so a recursive
 * walk must track what it has visited.
 */
using System;
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// One kind of value a working element logged (a rate, a speed, a state...).
    /// </summary>
    public class WorkingData
    {
        public int Id { get; set; }

        public bool Active { get; set; }

        public bool HasData { get; set; }

        public bool IsControllable { get; set; }

        public bool IsProductData { get; set; }

        public uint Ddi { get; set; }

        /// <summary>
        /// Nullable, so null means no calibration data id at all, which is not the same as id 0.
        /// </summary>
        public uint? CalibrationDataId { get; set; }

        public DateTime LastModified { get; set; }

        public double OffSet { get; set; }

        public double ScaleFactor { get; set; }

        public int SampleRate { get; set; }

        public double Turnout { get; set; }

        public VariableNumber AppliedLatency { get; set; }

        public VariableNumber ExpectedLatency { get; set; }

        /// <summary>
        /// Written in full because, inside the RallaRia namespaces, the bare name Representation
        /// finds the namespace RallaRia.Representation before the type brought in by the using
        /// directive.
        /// </summary>
        public RallaRia.Representation.RepresentationSystem.Representation Representation { get; set; }

        public string Uom { get; set; }

        public ValueStream Stream { get; set; }

        public List<WorkingElement> WorkingElements { get; set; }
    }
}
