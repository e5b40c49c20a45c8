using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A curved guidance track from an A point to a B point.
    /// </summary>
    public class ABCurve : SpatialItem
    {
        public Point APoint { get; set; }

        public Point BPoint { get; set; }

        public VariableNumber EastShiftComponent { get; set; }

        public VariableNumber NorthShiftComponent { get; set; }

        public VariableNumber Heading { get; set; }

        public int NumberOfSegments { get; set; }

        public UniqueEntity TaggedEntity { get; set; }

        public double Slope { get; set; }

        public TramLineAttribute TramLineAttribute { get; set; }
    }
}
