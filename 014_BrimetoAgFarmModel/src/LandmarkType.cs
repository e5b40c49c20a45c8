namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Landmark types.
    /// </summary>
    public enum LandmarkType
    {
        /// <summary>
        /// Only Generic has an explicit value; the rest count up from 1 in declared order, so
        /// inserting or reordering members changes their stored numbers.
        /// </summary>
        Generic = 0,
        Obstacle,
        Pest,
        Weed,
        Hole,
        Gate,
        Riser,
        Well,
        Insect,
        WaterTrough,
        TileInlet,
        Hazard,
        Hazard1,
        Hazard2,
        Hazard3,
        Fence,
        Stream,
        Road,
        Ditch,
        River,
        Path,
        Trees,
        Terrace,
        Pipe,
        DripTape,
        Tile4,
        Tile6,
        Tile8,
        Tile12,
        Pond,
        GrassWaterway,
        Clover,
        Disease,
        Waterway,
        Lagoon,
        Slough,
        Exclusion,
        Cable,
        Rocks,
        Flag,
        TramLine,
        SamplingRoute,
        Drainage,
        Building,
        FieldAccess,
        Storage,
        FieldReferencePoint,
        Homebase,

        /// <summary>Dam</summary>
        Dam,

        /// <summary>Windbreak</summary>
        Windbreak,

        /// <summary>Lake</summary>
        Lake,

        /// <summary>Water surface.</summary>
        WaterSurface,

        /// <summary>Field boundary.</summary>
        Boundary,

        /// <summary>Canal.</summary>
        Canal,

        /// <summary>Coop (animal shelter).</summary>
        Coop,

        /// <summary>Debris.</summary>
        Debris,

        /// <summary>Dry well.</summary>
        DryWell,

        /// <summary>Point of interest.</summary>
        Poi,

        /// <summary>Swale.</summary>
        Swale,

        /// <summary>Static point obstacle.</summary>
        StaticPoint,

        /// <summary>Dynamic point obstacle.</summary>
        DynamicPoint,

        /// <summary>Forward facing line obstacle.</summary>
        ForwardFacingLine,

        /// <summary>Backward facing line obstacle.</summary>
        BackwardFacingLine,

        /// <summary>Dotted line obstacle.</summary>
        DotLine,

        /// <summary>Inverse obstacle area: everything outside the area is an obstacle.</summary>
        InverseObstacleArea,
    }
}
