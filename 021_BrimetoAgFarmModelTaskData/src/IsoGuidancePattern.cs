/*
 * Converts between GPN guidance pattern elements and the guidance model's patterns. Attributes A
 * to O and the optional LSG linestring and PLN boundary children are read into properties and
 * written back under the same letters. ToPattern turns the linestring's points into an AB line, A+
 * line, curve, pivot or spiral according to Type. FromPattern goes the other way, setting Type,
 * Heading, Radius and Linestring from a model pattern. The isAplus property and the radius scaling
 * let a pattern survive a trip out to the element and back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Spatial = Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.Guidance;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    ///     ISO-XML representation of a guidance pattern
    /// </summary>
    [IsoXmlElementName("GPN")]
    internal class IsoGuidancePattern : IsoIdXmlElement
    {
        private List<IsoPolygon> _boundaries = new List<IsoPolygon>();

        /// <summary>
        /// Used twice: as the distance from A to the synthesized B of an A+ line in ToAPlus, and as
        /// the factor that turns a pivot radius in meters into the stored integer in FromPivot.
        /// </summary>
        private const double _aPlusDistance = 1000.0;

        public IsoGuidancePatternType Type { get; private set; }

        public IsoGuidancePatternOptions Options { get; private set; }

        public IsoGuidancePatternPropagationDirection PropagationDirection { get; private set; }

        public IsoGuidancePatternExtension Extension { get; private set; }

        public double? Heading { get; private set; }

        /// <summary>
        /// Stored as a whole number scaled by 1000 from the pivot radius in meters; ToPivot
        /// multiplies by 1E-3, so 25000 becomes 25.0.
        /// </summary>
        public ulong? Radius { get; private set; }

        public IsoGuidancePatternGNSSMethod GNSSMethod { get; private set; }

        public double? HorizontalAccuracy { get; private set; }

        public double? VerticalAccuracy { get; private set; }

        public string BaseStationId { get; private set; }

        public string OriginalSRID { get; private set; }

        public uint? NumberOfSwathsLeft { get; private set; }

        public uint? NumberOfSwathsRight { get; private set; }

        public IsoLinestring Linestring { get; private set; }

        public IEnumerable<IsoPolygon> BoundaryPolygons
        {
            get { return _boundaries; }
        }

        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
            // Enum casts from short accept any number; a value with no case in ToPattern's switch
            // makes it return null.
            Type = (IsoGuidancePatternType)element.ShortAttribute("C");
            Options = (IsoGuidancePatternOptions)element.ShortAttribute("D");
            PropagationDirection = (IsoGuidancePatternPropagationDirection)element.ShortAttribute("E");
            Extension = (IsoGuidancePatternExtension)element.ShortAttribute("F");
            Heading = element.NullableDoubleAttribute("G");
            Radius = element.NullableULongAttribute("H");
            GNSSMethod = (IsoGuidancePatternGNSSMethod)element.ShortAttribute("I");
            HorizontalAccuracy = element.NullableDoubleAttribute("J");
            VerticalAccuracy = element.NullableDoubleAttribute("K");
            BaseStationId = element.StringAttribute("L");
            OriginalSRID = element.StringAttribute("M");
            NumberOfSwathsLeft = element.NullableUIntAttribute("N");
            NumberOfSwathsRight = element.NullableUIntAttribute("O");
        }

        protected override void ReadChildren(XElement element)
        {
            // Only the first LSG child is read; without one, Linestring stays null and ToPattern
            // returns null.
            var lsg = element.Element("LSG");
            if (lsg != null)
            {
                var linestring = TaskDataHelper.IsoRepository.NewLinestring();
                linestring.ReadXml(lsg);
                Linestring = linestring;
            }

            foreach (var pln in element.Elements("PLN"))
            {
                var polygon = TaskDataHelper.IsoRepository.NewPolygon();
                polygon.ReadXml(pln);
                _boundaries.Add(polygon);
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Id);
            element.SetAttributeValue("B", Name.Truncate(32));
            element.SetAttributeValue("C", (int)Type);
            element.SetAttributeValue("D", (int)Options, 0);
            element.SetAttributeValue("E", (int)PropagationDirection, 0);
            element.SetAttributeValue("F", (int)Extension, 0);
            // XElement.SetAttributeValue removes or skips an attribute whose value is null, so
            // unset nullable properties such as Heading, Radius, the accuracies, BaseStationId and
            // the swath counts are left out of the output.
            element.SetAttributeValue("G", Heading);
            element.SetAttributeValue("H", Radius);
            element.SetAttributeValue("I", (int)GNSSMethod, 0);
            element.SetAttributeValue("J", HorizontalAccuracy);
            element.SetAttributeValue("K", VerticalAccuracy);
            element.SetAttributeValue("L", BaseStationId);
            element.SetAttributeValue("M", OriginalSRID.Truncate(32));
            element.SetAttributeValue("N", NumberOfSwathsLeft);
            element.SetAttributeValue("O", NumberOfSwathsRight);
        }

        protected override void WriteChildren(XElement element)
        {
            // Without a linestring no LSG child is written, and the pattern will convert back to
            // null.
            if (Linestring != null)
            {
                Linestring.WriteXml(element);
            }

            foreach (var polygon in _boundaries)
            {
                polygon.WriteXml(element);
            }
        }

        /// <summary>
        /// export to pattern
        /// </summary>
        public Guidance.Pattern ToPattern()
        {
            if (Type == IsoGuidancePatternType.UNKNOWN || Linestring == null)
            {
                return null;
            }

            Spatial.Line line = Linestring.ToLine();
            // Example: a pivot stored as a single center point can make ToLine give null; this
            // branch wraps that point in a one-point Line so ToPivot can still set the center.
            if (line == null && Type == IsoGuidancePatternType.Pivot && Linestring.Points.Count == 1)
            {
                // A special case for pivots; zero-length linestring might be missing the segment depending on
                // the generator of ISO-XML data; make sure we support it nevertheless
                line = new Spatial.Line { Linestring.Points[0].ToPoint() };
            }
            if (line == null)
            {
                return null;
            }

            Guidance.Pattern result = null;
            // Only five types have a case; any other value, including numbers outside the enum,
            // leaves result null.
            switch (Type)
            {
                case IsoGuidancePatternType.AB:
                    result = ToABLine(line);
                    break;
                case IsoGuidancePatternType.APlus:
                    result = ToAPlus(line);
                    break;
                case IsoGuidancePatternType.Curve:
                    result = ToCurve(line);
                    break;
                case IsoGuidancePatternType.Pivot:
                    result = ToPivot(line);
                    break;
                case IsoGuidancePatternType.Spiral:
                    result = ToSpiral(line);
                    break;
            }

            if (result != null)
            {
                result.Name = Name;
            }

            return result;
        }

        /// <summary>
        /// Takes the first two points as A and B; any points after the second are ignored.
        /// </summary>
        private Pattern ToABLine(Spatial.Line line)
        {
            return new ABLine(Id)
            {
                A = line[0],
                B = line[1],
            };
        }

        /// <summary>
        /// An A+ line is stored as only A and a heading. B is rebuilt by moving 1000 along the
        /// heading in a tangent plane anchored at A. Without a heading the result is null. The
        /// isAplus property lets FromABLine write it back as APlus rather than AB.
        /// </summary>
        private Pattern ToAPlus(Spatial.Line line)
        {
            Pattern result = null;
            if (Heading != null)
            {
                Spatial.LocalTangentPlane localTangentPlane = new Spatial.LocalTangentPlane(line[0]);
                result = new ABLine(Id)
                {
                    A = line[0],
                    B = localTangentPlane.MoveAlong(line[0], _aPlusDistance, Heading.Value),
                };
                result.Properties.Add(new KeyValuePair<string, object>("isAplus", true)); // Want to remember it is A+...
            }
            return result;
        }

        private Pattern ToCurve(Spatial.Line line)
        {
            var curve = new Curve(Id);
            foreach (var pt in line)
            {
                curve.Points.Add(pt);
            }
            return curve;
        }

        /// <summary>
        /// Needs at least one point, and the first is the center. A and B are set only when there
        /// are three or more points, from the second and third; with exactly two points the second
        /// is ignored. Without Radius, the pivot's radius is left unset.
        /// </summary>
        private Pattern ToPivot(Spatial.Line line)
        {
             Pivot pivot = null;
              if (0 < line.Count)
              {
                  pivot = new Pivot(Id);
                  pivot.Center = line[0];
                  if (Radius != null)
                  {
                      pivot.Radius = (double)Radius.Value * 1E-3; // Pivot's Radius is stored in meters
                  }
                  if (3 <= line.Count)
                  {
                      pivot.A = line[1];
                      pivot.B = line[2];
                  }
              }
              return pivot;
        }

        /// <summary>
        /// Mirrors ToCurve but builds a Spiral; Headland patterns also come back as Spiral, because
        /// FromPattern writes them as that type.
        /// </summary>
        private Pattern ToSpiral(Spatial.Line line)
        {
            var curve = new Spiral(Id);
            foreach (var pt in line)
            {
                curve.Points.Add(pt);
            }
            return curve;
        }

        /// <summary>
        /// Import from pattern
        /// </summary>
        internal void FromPattern(Guidance.Pattern pattern)
        {
            // Name is copied for every pattern; a pattern type not matched below changes nothing
            // else, and Type and Linestring stay as they were.
            Name = pattern.Name;

            if (pattern is ABLine)
            {
                FromABLine((ABLine)pattern);
            }
            else if (pattern is Spiral || pattern is Headland)
            {
                // FromCurve sets Type to Curve, so Spiral has to be assigned after that call.
                // Spiral and Headland are tested before plain Curve, and a Headland is written as
                // a Spiral too.
                FromCurve((Curve)pattern);
                Type = IsoGuidancePatternType.Spiral;
            }
            else if (pattern is Curve)
            {
                FromCurve((Curve)pattern);
            }
            else if (pattern is Pivot)
            {
                FromPivot((Pivot)pattern);
            }
        }

        // Import from ABLine
        private void FromABLine(ABLine abLine)
        {
            if (abLine != null && abLine.A != null && abLine.B != null)
            {
                List<IsoPoint> points = new List<IsoPoint>();
                // FirstOrDefault on KeyValuePair items yields a pair with a null value when the
                // key is absent, so the bool test fails and the line is written as a plain AB.
                var prop = abLine.Properties.FirstOrDefault(o => o.Key == "isAplus"); // Support for A+...
                if (prop.Value is bool && (bool)prop.Value)
                {
                    // Only A and the heading from A to B are kept; B itself is dropped and is
                    // rebuilt by ToAPlus on the way back.
                    Type = IsoGuidancePatternType.APlus;
                    Heading = Spatial.SpatialUtilities.GetHeading(abLine.A, abLine.B);
                    IsoPoint isoPoint = TaskDataHelper.IsoRepository.NewPoint();
                    isoPoint.FromPoint(abLine.A);
                    isoPoint.Type = IsoPointType.GuidanceReferenceA;
                    points.Add(isoPoint);
                }
                else
                {
                    Type = IsoGuidancePatternType.AB;
                    IsoPoint isoPointA = TaskDataHelper.IsoRepository.NewPoint();
                    isoPointA.FromPoint(abLine.A);
                    isoPointA.Type = IsoPointType.GuidanceReferenceA;
                    points.Add(isoPointA);
                    IsoPoint isoPointB = TaskDataHelper.IsoRepository.NewPoint();
                    isoPointB.FromPoint(abLine.B);
                    isoPointB.Type = IsoPointType.GuidanceReferenceB;
                    points.Add(isoPointB);
                }
                var linestring = TaskDataHelper.IsoRepository.NewLinestring();
                linestring.Points = points;
                Linestring = linestring;
            }
        }

        // Import from Curve
        private void FromCurve(Curve curve)
        {
            // Type is set before the check, so a null curve or one with fewer than two points
            // becomes Curve with no new linestring.
            Type = IsoGuidancePatternType.Curve;
            if (curve != null && 1 < curve.Points.Count)
            {
                List<IsoPoint> points = new List<IsoPoint>();

                // Points map to roles by position: the first is reference A, the last is reference
                // B, and any in between are guidance points. Four points give A, point, point, B;
                // with two points the loop below does not run.
                IsoPoint isoPointA = TaskDataHelper.IsoRepository.NewPoint();
                isoPointA.FromPoint(curve.Points.First());
                isoPointA.Type = IsoPointType.GuidanceReferenceA;
                points.Add(isoPointA);

                for (int i = 1; i < curve.Points.Count - 1; i++)
                {
                    IsoPoint isoPoint = TaskDataHelper.IsoRepository.NewPoint();
                    isoPoint.FromPoint(curve.Points[i]);
                    isoPoint.Type = IsoPointType.GuidancePoint;
                    points.Add(isoPoint);
                }

                IsoPoint isoPointB = TaskDataHelper.IsoRepository.NewPoint();
                isoPointB.FromPoint(curve.Points.Last());
                isoPointB.Type = IsoPointType.GuidanceReferenceB;
                points.Add(isoPointB);

                var linestring = TaskDataHelper.IsoRepository.NewLinestring();
                linestring.Points = points;
                Linestring = linestring;
            }   
        }

        // Import from pivot
        private void FromPivot(Pivot pivot)
        {
            Type = IsoGuidancePatternType.Pivot;
            // Meters are scaled by 1000 and the cast drops any fraction: 12.3456 becomes 12345,
            // which ToPivot reads back as 12.345.
            Radius = (ulong)(pivot.Radius * _aPlusDistance); // Radius can be zero
            if (pivot != null && pivot.Center != null)
            {
                // The center comes first, and A and B are added only as a pair, giving a one- or
                // three-point linestring; this matches ToPivot's single-point and three-point
                // cases.
                List<IsoPoint> points = new List<IsoPoint>();

                IsoPoint isoPointCenter = TaskDataHelper.IsoRepository.NewPoint();
                isoPointCenter.FromPoint(pivot.Center);
                isoPointCenter.Type = IsoPointType.GuidanceReferenceCenter;
                points.Add(isoPointCenter);

                if (pivot.A != null && pivot.B != null)
                {
                    IsoPoint isoPointA = TaskDataHelper.IsoRepository.NewPoint();
                    isoPointA.FromPoint(pivot.A);
                    isoPointA.Type = IsoPointType.GuidanceReferenceA;
                    points.Add(isoPointA);

                    IsoPoint isoPointB = TaskDataHelper.IsoRepository.NewPoint();
                    isoPointB.FromPoint(pivot.B);
                    isoPointB.Type = IsoPointType.GuidanceReferenceB;
                    points.Add(isoPointB);
                }

                var linestring = TaskDataHelper.IsoRepository.NewLinestring();
                linestring.Points = points;
                Linestring = linestring;
            }
        }
    }
}
