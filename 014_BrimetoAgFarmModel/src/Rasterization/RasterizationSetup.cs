/*
 * Holds the limits that PolygonUtilities.GetRasterSettings reads when it chooses raster rows,
 * columns and cell size.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Brimeto.Ag.FarmModel.Rasterization
{
    /// <summary>
    /// Default carries the computed-grid settings, while GetDefault returns an instance whose
    /// properties hold their DefaultValue attributes' values, which the Settings constructor
    /// assigns through SetDefaultValues.
    /// </summary>
    [Description("Rasterization Setup")]
    public class RasterizationSetup : Settings
    {
        public static readonly RasterizationSetup Default;
        /// <summary>
        /// Being const lets it serve as GridSize's DefaultValue argument, which must be a
        /// compile-time constant.
        /// </summary>
        public const double DefaultGridSize = 4.572;
        public const double CalcGridSize = 4.572;
        public const int CalcMaxCellsLongSide = 350;

        [DefaultValue(true)]
        public bool CalculateGridSize { get; set; }

        [DefaultValue(DefaultGridSize)]
        public double GridSize { get; set; }

        [DefaultValue(0.0)]
        public double MinGridSize { get; set; }

        /// <summary>
        /// int.MaxValue leaves the limit effectively off, since GetRasterSettings tests counts
        /// against it with Math.Min and greater-than checks.
        /// </summary>
        [DefaultValue(int.MaxValue)]
        public int MaxCellsLongSide { get; set; }

        [DefaultValue(int.MaxValue)]
        public int MaxTotalCells { get; set; }

        public static RasterizationSetup GetDefault()
        {
            // Each call builds a fresh instance, so changes to it do not touch the shared Default.
            return new RasterizationSetup();
        }

        static RasterizationSetup()
        {
            Default = new RasterizationSetup() 
            { 
                CalculateGridSize = true, 
                MaxCellsLongSide = CalcMaxCellsLongSide,
                GridSize = CalcGridSize
            };
        }
    }
}
