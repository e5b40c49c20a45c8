// Stand-in for the prescription and grid objects of the display maker's card SDK (CyleTo2):
// polygon and grid prescriptions with one rate per polygon or cell, and variety zones.
using System;
using System.Collections.Generic;

namespace CyleTo2
{
    public class CNHV2Prescription : CNHV2Object, ICNHV2Prescription
    {
        public string ProductSUID { get; set; }
        public DateTime DateCreated { get; set; }
        public double DefaultApplicationRate { get; set; }
        public CNHV2ProductForm ProductForm { get; set; }
        public CNHV2PrescriptionType PrescriptionType { get; set; }
        public CNHV2SpatialGrid SpatialGrid { get; set; }
        public CNHV2SpatialPolygonColl SpatialPolygonCollection { get; set; } = new CNHV2SpatialPolygonColl();
        public CNHV2RxAttributeColl AttributeCollection { get; set; } = new CNHV2RxAttributeColl();

        /// <summary>Adds a polygon whose rate is the attribute at the polygon's position.</summary>
        public CNHV2SpatialPolygon NewPolygon(double rate)
        {
            var polygon = new CNHV2SpatialPolygon { Type = CNHV2PolygonType.csCNHV2PTOuterBoundary };
            SpatialPolygonCollection.Add(polygon);
            SetAttributeValue(SpatialPolygonCollection.Count - 1, rate);
            return polygon;
        }

        public CNHV2SpatialGrid NewGrid(double latitude, double longitude, double cellWidth, double cellHeight, int numRows, int numColumns)
        {
            SpatialGrid = new CNHV2SpatialGrid { Latitude = latitude, Longitude = longitude, CellWidth = cellWidth, CellHeight = cellHeight, NumRows = numRows, NumColumns = numColumns };
            return SpatialGrid;
        }

        /// <summary>Sets the rate at a zero-based polygon or cell index; entries before it that have no rate are invalid.</summary>
        public void SetAttributeValue(int index, double value)
        {
            while (AttributeCollection.Count <= index)
            {
                AttributeCollection.Add(new CNHV2RxAttribute());
            }

            var attribute = AttributeCollection.Entry(index);
            attribute.Value = value;
            attribute.IsValid = true;
        }
    }

    public class CNHV2RxAttribute
    {
        public double Value { get; set; }
        public bool IsValid { get; set; }
    }

    /// <summary>A grid of rows (northwards from Latitude) and columns (eastwards from Longitude), indexed row by row.</summary>
    public class CNHV2SpatialGrid : ICNHV2SpatialGrid
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double CellWidth { get; set; }
        public double CellHeight { get; set; }
        public int NumRows { get; set; }
        public int NumColumns { get; set; }
        public List<bool> ValidCells { get; set; } = new List<bool>();

        public int IndexForCell(int row, int column)
        {
            return row * NumColumns + column;
        }

        public void SetCellValid(int index, bool isValid)
        {
            while (ValidCells.Count <= index)
            {
                ValidCells.Add(false);
            }

            ValidCells[index] = isValid;
        }
    }

    /// <summary>A grid whose valid cells each name the SUID of a seed product.</summary>
    public class CNHV2VarietyZones
    {
        public CNHV2SpatialGrid Grid { get; set; }
        public List<string> ProductSUIDs { get; set; } = new List<string>();

        public void AssignProduct(int index, ICNHV2SetupProduct product)
        {
            while (ProductSUIDs.Count <= index)
            {
                ProductSUIDs.Add(null);
            }

            ProductSUIDs[index] = product.SUID;
        }
    }
}
