// Stand-in for the setup-side field files of the display maker's SDK (AgLVSetupBoundaryFile,
// AgLVSetupPatternFile, AgLVSetupPrescriptionFile, ...): they collect the data that AgLVSetup
// turns into the field files of a setup.
using System;
using System.Collections.Generic;
using System.Linq;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    /// <summary>Checks points before they are taken, as every setup-side collector does.</summary>
    internal static class SetupCheck
    {
        public static bool Point(AgLVGeodeticPoint point, List<AgLVErrorItem> errors)
        {
            var error = AgLVErrorTypesEnum.kUndefined;
            if (point != null && point.IsValid(ref error))
            {
                return true;
            }

            errors?.Add(new AgLVErrorItem(AgLVErrorTypesEnum.kInvalidPoint, "Invalid point."));
            return false;
        }
    }

    public abstract class AgLVSetupBoundaryRegion
    {
        internal AgLVRegion Region { get; } = new AgLVRegion();

        public bool AddRegionPoint(AgLVGeodeticPoint point, List<AgLVErrorItem> errors)
        {
            if (!SetupCheck.Point(point, errors))
            {
                return false;
            }

            Region.RegionPointList.Add(point);
            return true;
        }
    }

    public class AgLVSetupBoundaryInnerRegion : AgLVSetupBoundaryRegion
    {
    }

    public class AgLVSetupBoundaryOuterRegion : AgLVSetupBoundaryRegion
    {
        public double Area
        {
            get => Region.Area;
            set => Region.Area = value;
        }

        public void AddInnerRegion(AgLVSetupBoundaryInnerRegion innerRegion, List<AgLVErrorItem> errors)
        {
            Region.InnerRegionList.Add(innerRegion.Region);
        }
    }

    /// <summary>Header of every setup-side field file.</summary>
    public abstract class AgLVSetupFieldFile
    {
        protected AgLVSetupFieldFile(Guid fieldId)
        {
            FieldID = fieldId;
            FileCreationDateTime = DateTime.Now;
            FileModificationDateTime = FileCreationDateTime;
        }

        internal Guid FieldID { get; }

        public Guid FileGuid { get; set; } = Guid.NewGuid();

        public string Description { get; set; }

        public string OriginatingAgent { get; set; }

        public string OriginatingAgentID { get; set; }

        public DateTime FileCreationDateTime { get; set; }

        public DateTime FileModificationDateTime { get; set; }

        internal T Fill<T>(T file) where T : AgLVFieldFile
        {
            file.FieldID = FieldID;
            file.FileGuid = FileGuid;
            file.Description = Description;
            file.OriginatingAgent = OriginatingAgent;
            file.OriginatingAgentID = OriginatingAgentID;
            file.FileCreationDateTime = FileCreationDateTime;
            file.FileModificationDateTime = FileModificationDateTime;
            return file;
        }
    }

    public class AgLVSetupBoundaryFile
    {
        internal AgLVBoundaryFile File { get; }

        public AgLVSetupBoundaryFile(AgLVSetupObjMgmtField field)
        {
            File = new AgLVBoundaryFile { FieldID = field.ObjectID };
        }

        public double Area
        {
            get => File.Area;
            set => File.Area = value;
        }

        public void AddOuterRegion(AgLVSetupBoundaryOuterRegion outerRegion, List<AgLVErrorItem> errors)
        {
            File.OuterRegionList.Add(outerRegion.Region);
        }
    }

    public class AgLVSetupHeadlandsFile : AgLVSetupFieldFile
    {
        internal List<AgLVRegion> OuterRegions { get; } = new List<AgLVRegion>();

        public AgLVSetupHeadlandsFile(AgLVSetupObjMgmtField field) : base(field.ObjectID)
        {
        }

        /// <summary>A missing region is listed as an error and left out.</summary>
        public void AddOuterRegion(AgLVSetupBoundaryOuterRegion outerRegion, List<AgLVErrorItem> errors)
        {
            if (outerRegion == null)
            {
                errors?.Add(new AgLVErrorItem(AgLVErrorTypesEnum.kInvalidValue, "Headland without a region."));
                return;
            }

            OuterRegions.Add(outerRegion.Region);
        }
    }

    public abstract class AgLVSetupPatternData
    {
        internal abstract AgLVPatternData Data { get; }

        internal abstract AgLVGuidanceObjectType GuidanceObjectType { get; }
    }

    public class AgLVSetupPatternDataABLine : AgLVSetupPatternData
    {
        private readonly AgLVPatternDataABLine _data = new AgLVPatternDataABLine();

        internal override AgLVPatternData Data => _data;

        internal override AgLVGuidanceObjectType GuidanceObjectType => AgLVGuidanceObjectType.eLine;

        public bool SetLineValues(AgLVGeodeticPoint pointA, AgLVGeodeticPoint pointB, List<AgLVErrorItem> errors)
        {
            if (!SetupCheck.Point(pointA, errors) || !SetupCheck.Point(pointB, errors))
            {
                return false;
            }

            _data.PointA = pointA;
            _data.PointB = pointB;
            return true;
        }
    }

    public class AgLVSetupPatternDataCurve : AgLVSetupPatternData
    {
        private readonly AgLVPatternDataCurve _data = new AgLVPatternDataCurve();

        internal override AgLVPatternData Data => _data;

        internal override AgLVGuidanceObjectType GuidanceObjectType => AgLVGuidanceObjectType.eACP;

        public AgLVPatternCurveType CurveType
        {
            get => _data.CurveType;
            set => _data.CurveType = value;
        }

        public bool AddCurvePoint(AgLVGeodeticPoint point, List<AgLVErrorItem> errors)
        {
            if (!SetupCheck.Point(point, errors))
            {
                return false;
            }

            _data.PointList.Add(point);
            return true;
        }
    }

    public class AgLVSetupPatternDataPivot : AgLVSetupPatternData
    {
        private readonly AgLVPatternDataPivot _data = new AgLVPatternDataPivot();

        internal override AgLVPatternData Data => _data;

        internal override AgLVGuidanceObjectType GuidanceObjectType => AgLVGuidanceObjectType.ePivot;

        public AgLVPatternPivotDirection PivotDirection
        {
            get => _data.PivotDirection;
            set => _data.PivotDirection = value;
        }

        public bool SetPivotValues(AgLVGeodeticPoint pointA, AgLVGeodeticPoint pointB, AgLVGeodeticPoint center, double radius, List<AgLVErrorItem> errors)
        {
            if (!SetupCheck.Point(pointA, errors) || !SetupCheck.Point(pointB, errors) || !SetupCheck.Point(center, errors) || radius <= 0)
            {
                return false;
            }

            _data.PointA = pointA;
            _data.PointB = pointB;
            _data.Center = center;
            _data.Radius = radius;
            return true;
        }
    }

    public class AgLVSetupPatternFile : AgLVSetupFieldFile
    {
        internal AgLVSetupPatternData PatternData { get; private set; }

        public AgLVSetupPatternFile(AgLVSetupObjMgmtField field) : base(field.ObjectID)
        {
        }

        public void SetPatternData(AgLVSetupPatternData patternData, List<AgLVErrorItem> errors)
        {
            PatternData = patternData;
        }
    }

    public class AgLVSetupPatternGroupFile : AgLVSetupFieldFile
    {
        internal List<Guid> PatternIds { get; } = new List<Guid>();

        public AgLVSetupPatternGroupFile(AgLVSetupObjMgmtField field) : base(field.ObjectID)
        {
        }

        public void AddPatternFile(AgLVPatternFile patternFile, List<AgLVErrorItem> errors)
        {
            PatternIds.Add(patternFile.FileGuid);
        }
    }

    /// <summary>A raster of a setup-side grid file; cells start unset.</summary>
    public abstract class AgLVSetupGridData<T>
    {
        protected AgLVSetupGridData(ushort width, ushort height)
        {
            Width = width;
            Height = height;
            Cells = new T[width * height];
        }

        internal ushort Width { get; }

        internal ushort Height { get; }

        internal T[] Cells { get; }

        protected bool SetCell(ushort x, ushort y, T value, List<AgLVErrorItem> errors)
        {
            if (x >= Width || y >= Height)
            {
                errors?.Add(new AgLVErrorItem(AgLVErrorTypesEnum.kInvalidValue, $"Cell {x},{y} is outside the grid."));
                return false;
            }

            Cells[y * Width + x] = value;
            return true;
        }
    }

    public class AgLVSetupPrescriptionDataProductRate : AgLVSetupGridData<float?>
    {
        public AgLVSetupPrescriptionDataProductRate(ushort width, ushort height) : base(width, height)
        {
        }

        internal Guid ProductID { get; private set; }

        public float DefaultTargetRateValue { get; set; }

        public AgLVPrescriptionProductDimensionType DimensionType { get; set; }

        public void SetProduct(AgLVIObjMgmtPrescriptionRateProduct product, List<AgLVErrorItem> errors)
        {
            ProductID = product.ObjectID;
        }

        public void SetRasterGridValue(ushort x, ushort y, float value, List<AgLVErrorItem> errors)
        {
            SetCell(x, y, value, errors);
        }
    }

    public class AgLVSetupReferenceDataPltProduct : AgLVSetupGridData<Guid>
    {
        public AgLVSetupReferenceDataPltProduct(ushort width, ushort height) : base(width, height)
        {
        }

        public AgLVProductCropType CropType { get; set; }

        public void SetRasterGridValue(ushort x, ushort y, AgLVSetupObjMgmtProductPlanted product, List<AgLVErrorItem> errors)
        {
            SetCell(x, y, product.ObjectID, errors);
        }
    }

    public abstract class AgLVSetupGridFile : AgLVSetupFieldFile
    {
        protected AgLVSetupGridFile(AgLVObjMgmtField field) : base(field.ObjectID)
        {
        }

        public double CellHeight { get; set; }

        public double CellWidth { get; set; }

        public AgLVGeodeticPoint ReferenceLocation { get; set; }
    }

    public class AgLVSetupPrescriptionFile : AgLVSetupGridFile
    {
        internal AgLVSetupPrescriptionDataProductRate Data { get; private set; }

        public AgLVSetupPrescriptionFile(AgLVObjMgmtField field) : base(field)
        {
        }

        public void SetPrescriptionData(AgLVSetupPrescriptionDataProductRate data, List<AgLVErrorItem> errors)
        {
            Data = data;
        }
    }

    public class AgLVSetupReferenceFile : AgLVSetupGridFile
    {
        internal AgLVSetupReferenceDataPltProduct Data { get; private set; }

        public AgLVSetupReferenceFile(AgLVObjMgmtField field) : base(field)
        {
        }

        public void SetReferenceData(AgLVSetupReferenceDataPltProduct data, List<AgLVErrorItem> errors)
        {
            Data = data;
        }
    }
}
