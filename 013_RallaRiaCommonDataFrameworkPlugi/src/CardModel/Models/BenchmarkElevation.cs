/*
 * Records an elevation value measured at a control Point, together with the date it was recorded.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class BenchmarkElevation : UniqueEntity
    {
        public VariableNumberRepresentation Elevation { get; set; }
        public Point ControlPoint { get; set; }
        /// <summary>
        /// DateTime is not nullable, so a date that was never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime RecordedDate { get; set; }
    }
}
