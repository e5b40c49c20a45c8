/*
 * Groups surface water data for one tagged entity: a levee, tracks, survey data, drainage and
 * depression maps, ditches, benchmark elevations, drain designs and contours. Several of these
 * parts reuse ContourData and its subclasses DitchData and DrainDesign.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class DepressionMap : SpatialItem
    {
        /// <summary>
        /// A plain int class value; DepresssionClassColumnName names the column it comes from.
        /// </summary>
        public int DepressionClass { get; set; }

        public string DepresssionClassColumnName { get; set; }
    }

    public class SpatialProjection
    {
        public DefinedValueRepresentation ProjectionType { get; set; }

        public VariableNumberRepresentation ElevationReferencePoint { get; set; }
    }

    public class TramLineAttribute
    {
        public int Offset { get; set; }

        public int Spacing { get; set; }
    }

    public class SurfaceWaterManagement
    {
        public ContourData BestFitLevee { get; set; }

        public Track Track { get; set; }

        public Track LeveeTrack { get; set; }

        public SurveyData SurveyData { get; set; }

        /// <summary>
        /// Typed only as SpatialItem, unlike the other maps here, so it carries no extra fields.
        /// </summary>
        public SpatialItem DrainageMap { get; set; }

        public DepressionMap DepressionMap { get; set; }

        public List<DitchData> DitchData { get; set; }

        public List<BenchmarkElevation> BenchmarkElevationData { get; set; }

        public List<DrainDesign> DrainDesign { get; set; }

        public ContourData ContourData { get; set; }

        public UniqueEntity TaggedEntity { get; set; }
    }
}
