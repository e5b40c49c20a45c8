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
        Homebase
    }
}
