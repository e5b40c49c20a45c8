/*
 * Holds the logged setup of one machine or implement frame as plain settable properties. It has no
 * logic and no defaults, so reference properties, including every list, stay null until a reader
 * fills them. DropPoint, ReceiverOffset and each Connection's offset place points relative to the
 * frame. GPS.Frame points back here, so a frame and its receiver can reference each other.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// One machine or implement frame as it was logged.
    /// </summary>
    public class Frame
    {
        /// <summary>
        /// A long here, while Connection, Rank and stream ids are uint.
        /// </summary>
        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Model { get; set; }

        public string SerialNumber { get; set; }

        public string Comments { get; set; }

        public string OutOfBoxName { get; set; }

        public Guid EquipmentId { get; set; }

        public EquipmentType EquipmentType { get; set; }

        public FrameType FrameType { get; set; }

        public Offset DropPoint { get; set; }

        public Offset ReceiverOffset { get; set; }

        public GPS GPS { get; set; }

        public VariableNumber FrontOffset { get; set; }

        public VariableNumber ImplementLength { get; set; }

        public VariableNumber ImplementWidth { get; set; }

        public VariableNumber PhysicalLength { get; set; }

        public VariableNumber PhysicalWidth { get; set; }

        public VariableNumber RowWidth { get; set; }

        public VariableNumber TrackSpacing { get; set; }

        public VariableNumber TurnRadius { get; set; }

        public DefinedTypeValue NonSteeringAxle { get; set; }

        public DateTime LastModified { get; set; }

        /// <summary>
        /// A separate property from LastModified; nothing in this class keeps the two in step, so
        /// each must be set on its own.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }

        public DateTime ReleaseDate { get; set; }

        public List<Connection> Connections { get; set; }

        public bool IsInRowConfiguration { get; set; }

        /// <summary>
        /// Unsigned, so it cannot go below zero.
        /// </summary>
        public uint RowCount { get; set; }

        public double TurnSensitivity { get; set; }

        public List<WorkingFunction> WorkingFunctions { get; set; }
    }
}
