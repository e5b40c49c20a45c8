// Stand-in for the field files of the display maker's SDK: boundaries, guidance patterns,
// pattern groups, headlands, prescriptions and reference (variety) maps.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    /// <summary>A ring of points with the holes inside it.</summary>
    public class AgLVRegion
    {
        public IList<AgLVGeodeticPoint> RegionPointList { get; set; } = new List<AgLVGeodeticPoint>();

        public List<AgLVRegion> InnerRegionList { get; set; } = new List<AgLVRegion>();

        public double Area { get; set; }
    }

    public class AgLVBoundaryFile
    {
        public Guid FieldID { get; set; }

        public double Area { get; set; }

        public List<AgLVRegion> OuterRegionList { get; set; } = new List<AgLVRegion>();
    }

    /// <summary>Data of a guidance pattern.</summary>
    [JsonPolymorphic(TypeDiscriminatorPropertyName = "$kind")]
    [JsonDerivedType(typeof(AgLVPatternDataABLine), "ABLine")]
    [JsonDerivedType(typeof(AgLVPatternDataCurve), "Curve")]
    [JsonDerivedType(typeof(AgLVPatternDataPivot), "Pivot")]
    public abstract class AgLVPatternData
    {
    }

    public class AgLVPatternDataABLine : AgLVPatternData
    {
        public AgLVGeodeticPoint PointA { get; set; }

        public AgLVGeodeticPoint PointB { get; set; }
    }

    public class AgLVPatternDataCurve : AgLVPatternData
    {
        public AgLVPatternCurveType CurveType { get; set; }

        public List<AgLVGeodeticPoint> PointList { get; set; } = new List<AgLVGeodeticPoint>();
    }

    public class AgLVPatternDataPivot : AgLVPatternData
    {
        public AgLVGeodeticPoint Center { get; set; }

        public AgLVGeodeticPoint PointA { get; set; }

        public AgLVGeodeticPoint PointB { get; set; }

        public double Radius { get; set; }

        public AgLVPatternPivotDirection PivotDirection { get; set; }
    }

    /// <summary>Header every field file carries.</summary>
    public abstract class AgLVFieldFile
    {
        public Guid FieldID { get; set; }

        public Guid FileGuid { get; set; } = Guid.NewGuid();

        public string Description { get; set; }

        public string OriginatingAgent { get; set; }

        public string OriginatingAgentID { get; set; }

        public DateTime FileCreationDateTime { get; set; }

        public DateTime FileModificationDateTime { get; set; }
    }

    public class AgLVPatternFile : AgLVFieldFile
    {
        public AgLVGuidanceObjectType GuidanceObjectType { get; set; }

        public AgLVPatternData PatternData { get; set; }

        public void ClearPatternData()
        {
            PatternData = null;
        }
    }

    public class AgLVPatternGroupFile : AgLVFieldFile
    {
        public List<Guid> PatternIDList { get; set; } = new List<Guid>();
    }

    public class AgLVHeadlandsFile : AgLVFieldFile
    {
        public IList<AgLVRegion> OuterRegionList { get; set; } = new List<AgLVRegion>();

        public void ClearOuterRegionList()
        {
            OuterRegionList.Clear();
        }
    }

    /// <summary>A raster of values laid out from a reference location (south-west corner).</summary>
    public abstract class AgLVGridFile : AgLVFieldFile
    {
        public double CellHeight { get; set; }

        public double CellWidth { get; set; }

        public AgLVGeodeticPoint ReferenceLocation { get; set; }

        public ushort Width { get; set; }

        public ushort Height { get; set; }
    }

    public class AgLVPrescriptionFile : AgLVGridFile
    {
        public Guid ProductID { get; set; }

        public float DefaultTargetRateValue { get; set; }

        public AgLVPrescriptionProductDimensionType DimensionType { get; set; }

        /// <summary>Rates row by row from the bottom row; null where the cell is unset.</summary>
        public float?[] Rates { get; set; }
    }

    public class AgLVReferenceFile : AgLVGridFile
    {
        public AgLVProductCropType CropType { get; set; }

        /// <summary>Planted product ids row by row from the bottom row; empty where the cell is unset.</summary>
        public Guid[] Products { get; set; }
    }
}
