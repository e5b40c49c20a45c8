// Stand-in for the card objects of the display maker's card SDK (CyleTo2): growers, operators,
// tags, markers, farms, fields with boundary, guidance and obstacles, and products. One class
// serves as both the read object and the setup object, so that a written setup card reads back.
using System;

namespace CyleTo2
{
    /// <summary>An object of the card that carries a SUID and a name.</summary>
    public class CNHV2Object
    {
        public string SUID { get; set; }
        public string Name { get; set; }
    }

    public class CNHV2Grower : CNHV2Object, ICNHV2Grower, ICNHV2SetupGrower
    {
    }

    public class CNHV2Operator : CNHV2Object, ICNHV2Operator, ICNHV2SetupOperator
    {
    }

    public class CNHV2Tag : CNHV2Object, ICNHV2Tag, ICNHV2SetupTag
    {
    }

    public class CNHV2Marker : CNHV2Object, ICNHV2Marker, ICNHV2SetupMarker
    {
        public bool IsLatched { get; set; }
    }

    public class CNHV2Farm : CNHV2Object, ICNHV2Farm, ICNHV2SetupFarm
    {
        public string GrowerSUID { get; set; }
        public string GrowerName { get; set; }
        public CNHV2FieldColl FieldCollection { get; set; } = new CNHV2FieldColl();

        ICNHV2SetupFieldColl ICNHV2SetupFarm.SetupFieldCollection => FieldCollection;

        /// <summary>The farm keeps the SUID and name of the grower it is given.</summary>
        ICNHV2SetupGrower ICNHV2SetupFarm.SetupGrower
        {
            get { return new CNHV2Grower { SUID = GrowerSUID, Name = GrowerName }; }
            set
            {
                GrowerSUID = value?.SUID;
                GrowerName = value?.Name;
            }
        }
    }

    public class CNHV2Field : CNHV2Object, ICNHV2Field, ICNHV2SetupField
    {
        public CNHV2Boundary Boundary { get; set; } = new CNHV2Boundary();
        public CNHV2GuidanceColl GuidanceCollection { get; set; } = new CNHV2GuidanceColl();
        public CNHV2ObstacleColl ObstacleCollection { get; set; } = new CNHV2ObstacleColl();
        public CNHV2PrescriptionColl PrescriptionCollection { get; set; } = new CNHV2PrescriptionColl();
        public CNHV2TaskColl TaskCollection { get; set; } = new CNHV2TaskColl();
        public CNHV2VarietyZones VarietyZones { get; set; }

        CNHV2Boundary ICNHV2SetupField.SetupBoundary => Boundary;
        CNHV2GuidanceColl ICNHV2SetupField.SetupGuidanceCollection => GuidanceCollection;
        CNHV2PrescriptionColl ICNHV2SetupField.SetupPrescriptionCollection => PrescriptionCollection;

        /// <summary>The obstacle collection is the one extra interface a field hands out.</summary>
        public object GetAdditionalInterface(CNHV2DAdditionalInterface key)
        {
            return key == CNHV2DAdditionalInterface.CNHV2DAdditionalInterfaceObstacles ? ObstacleCollection : null;
        }

        public CNHV2VarietyZones CreateVarietyZones(double longitude, double latitude, double cellWidth, double cellHeight, int numRows, int numColumns)
        {
            VarietyZones = new CNHV2VarietyZones
            {
                Grid = new CNHV2SpatialGrid { Latitude = latitude, Longitude = longitude, CellWidth = cellWidth, CellHeight = cellHeight, NumRows = numRows, NumColumns = numColumns }
            };
            return VarietyZones;
        }
    }

    public class CNHV2Boundary
    {
        public CNHV2BoundaryPolygonColl BoundaryPolygonCollection { get; set; } = new CNHV2BoundaryPolygonColl();

        public CNHV2BoundaryPolygon NewSetupBoundaryPolygon(CNHV2PolygonType type)
        {
            var polygon = new CNHV2BoundaryPolygon { SpatialPolygon = new CNHV2SpatialPolygon { Type = type } };
            BoundaryPolygonCollection.Add(polygon);
            return polygon;
        }
    }

    public class CNHV2BoundaryPolygon : ICNHV2BoundaryPolygon
    {
        public CNHV2SpatialPolygon SpatialPolygon { get; set; }
    }

    public class CNHV2SpatialPolygon : ICNHV2SpatialPolygon
    {
        public CNHV2PolygonType Type { get; set; }
        public CNHV2SpatialPointColl SpatialPointCollection { get; set; } = new CNHV2SpatialPointColl();
    }

    public class CNHV2SpatialPoint : ICNHV2SpatialPoint
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class CNHV2Guidance : CNHV2Object, ICNHV2Guidance, ICNHV2SetupGuidance
    {
        public string SwathGroup { get; set; }
        public CNHV2SwathType SwathType { get; set; }
        public double SwathWidth { get; set; }
        public int SwathNumber { get; set; }
        public int NumberOfHeadlands { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public CNHV2SpatialPointColl SpatialPointCollection { get; set; } = new CNHV2SpatialPointColl();
    }

    public class CNHV2Obstacle : ICNHV2Obstacle
    {
        public string Name { get; set; }
        public DateTime DateCreated { get; set; }
        public CNHV2ObstacleType ObstacleType { get; set; }
        public CNHV2BoundaryObstacleType ObstacleSubType { get; set; }
        public CNHV2SpatialPolygon SpatialPolygon { get; set; }
    }

    public class CNHV2Product : CNHV2Object, ICNHV2Product, ICNHV2SetupProduct
    {
        public string Manufacturer { get; set; }
        public string EPANumber { get; set; }
        public CNHV2ProductForm Form { get; set; }
        public CNHV2ProductUsage Usage { get; set; }
        public bool IsMix { get; set; }
        public bool IsFormula { get; set; }
        public bool IsRestricted { get; set; }
        public double DefaultApplicationRate { get; set; }
        public double MinimumApplicationRate { get; set; }
        public double MaximumApplicationRate { get; set; }
        public double MixTotalAmount { get; set; }
        public CNHV2ProductCompColl ProductMixComponentCollection { get; set; } = new CNHV2ProductCompColl();
    }

    public class CNHV2ProductComp : ICNHV2ProductComp
    {
        public string SUID { get; set; }
        public double Amount { get; set; }
    }
}
