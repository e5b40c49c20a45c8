/*
 * Read-only view of one logged sample, built only through SampleBuilder because the constructor is
 * internal. The builder's scalar fields and geometry are taken over, and its values and markers
 * are exposed as ReadOnlyCollections. All setters are private.
 */
using Brimeto.Ag.FarmModel.Extensions;
using Brimeto.Ag.FarmModel.Spatial;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Brimeto.Ag.FarmModel
{
    public class Sample
    {
        internal Sample(SampleBuilder builder)
        {
            Guid = builder.Guid;
            Area = builder.Area;
            Width = builder.Width;
            Duration = builder.Duration;
            Distance = builder.Distance;
            CreatedUTC = builder.CreatedUTC;
            Geometry = builder.Geometry;
            // Each builder value is turned into its read-only SampleValue form through AsReadOnly
            // before the list is wrapped.
            SampleValues = builder.SampleValues.Select(o => o.AsReadOnly()).ToReadOnlyList();
            Markers = builder.Markers.ToReadOnlyList();
        }

        public Guid? Guid { get; private set; }

        public double Area { get; private set; }

        public double Width { get; private set; }

        public double Duration { get; private set; }

        public double Distance { get; private set; }

        public DateTime CreatedUTC { get; private set; }

        public IGeometry Geometry { get; private set; }

        public ReadOnlyCollection<SampleValue> SampleValues { get; private set; }

        public ReadOnlyCollection<Marker> Markers { get; private set; }
    }
}
