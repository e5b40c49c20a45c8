/*
 * Maps an LSG linestring element and its PNT point children, and converts between those points and
 * the spatial Point and Line types. Writing normalises Type before emitting it, and Validate
 * closes polygon rings by appending a copy of the first point. ToLine and ToCycle build open or
 * closed lines, dropping points that fail to convert.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("LSG")]
    internal class IsoLinestring : IsoXmlElement
    {
        private List<IsoPoint> _points = new List<IsoPoint>();

        public IsoLinestringType Type { get; set; }

        public string Name { get; set; }

        public ulong? Width { get; set; }

        public ulong? Length { get; set; }

        public byte? Colour { get; set; }

        /// <summary>
        /// The setter keeps the caller's list itself, so later Add or Clear calls here act on that
        /// same list.
        /// </summary>
        public List<IsoPoint> Points
        {
            get => _points;
            set => _points = value;
        }

        public string Id { get; set; }

        protected override void ReadAttributes(XElement element)
        {
            Type = (IsoLinestringType)(int)element.ShortAttribute("A");
            Name = element.StringAttribute("B");
            Width = element.NullableULongAttribute("C");
            Length = element.NullableULongAttribute("D");
            Colour = element.NullableByteAttribute("E");
            Id = element.StringAttribute("F");
        }

        protected override void ReadChildren(XElement element)
        {
            foreach (var child in element.Elements("PNT"))
            {
                var point = TaskDataHelper.IsoRepository.NewPoint();
                point.ReadXml(child);
                _points.Add(point);
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            // Type is changed on the object itself, not only in the output, so an UNKNOWN type
            // reads back as Flag after writing.
            if (Type == IsoLinestringType.UNKNOWN)
            {
                Type = IsoLinestringType.Flag;
            }

            // Before version 4, types beyond Flag are written as Flag.
            if (TaskDataHelper.WriterSettings.IsoVersion < IsoVersionMajorType.Version4 && Type > IsoLinestringType.Flag)
            {
                Type = IsoLinestringType.Flag;
            }

            element.SetAttributeValue("A", (int)Type);
            element.SetAttributeValue("B", Name.Truncate(32));
            // A null width, length or colour removes the attribute instead of writing an empty
            // one.
            element.SetAttributeValue("C", Width);
            element.SetAttributeValue("D", Length);
            element.SetAttributeValue("E", Colour);
            element.SetAttributeValue("F", Id);
        }

        protected override void WriteChildren(XElement element)
        {
            foreach (var point in _points)
            {
                point.WriteXml(element);
            }
        }

        public void Validate()
        {
            // Lines of two or fewer points are left as they are.
            if (_points.Count > 2)
            {
                if (Type == IsoLinestringType.PolygonExterior ||
                    Type == IsoLinestringType.PolygonInterior)
                {
                    var first = _points.First();
                    var last = _points.Last();
                    // Points count as equal only when latitude, longitude and altitude match
                    // exactly as doubles.
                    var hasClosedLine = first.Latitude == last.Latitude && first.Longitude == last.Longitude && first.Altitude == last.Altitude;

                    // An open ring gets a new point of type Other copied from the first point's
                    // coordinates, so A,B,C becomes A,B,C,A.
                    if (TaskDataHelper.RepositoryVersion == IsoVersionMajorType.Version4 && !hasClosedLine)
                    {
                        var point = TaskDataHelper.IsoRepository.NewPoint();
                        point.Type = IsoPointType.Other;
                        point.FromPoint(first.ToPoint());
                        _points.Add(point);
                    }
                    else if (TaskDataHelper.RepositoryVersion != IsoVersionMajorType.Version4 && !hasClosedLine)
                    {
                        var point = TaskDataHelper.IsoRepository.NewPoint();
                        point.Type = IsoPointType.Other;
                        point.FromPoint(first.ToPoint());
                        _points.Add(point);
                    }
                }
            }
        }

        public void FromPointList(IList<Point> points)
        {
            // Existing points are discarded first, and each input point becomes a new repository
            // point of type Other.
            _points.Clear();

            foreach (var point in points)
            {
                var p = TaskDataHelper.IsoRepository.NewPoint();
                p.Type = IsoPointType.Other;
                p.FromPoint(point);
                _points.Add(p);
            }
        }

        public void FromLine(Line line)
        {
            FromPointList(line);
        }

        public Line ToLine()
        {
            var points = new Line();

            foreach (var isoPoint in _points)
            {
                var point = isoPoint.ToPoint();

                if (point != null)
                {
                    points.Add(point);
                }
            }

            // Fewer than two convertible points cannot form a line, so null is returned instead of
            // a shorter line.
            return points.Count > 1 ? points : null;
        }

        public Line ToCycle()
        {
            var points = new Line();

            foreach (var isoPoint in _points)
            {
                var point = isoPoint.ToPoint();

                if (point != null)
                {
                    points.Add(point);
                }
            }

            if (points.Count > 1)
            {
                var first = points.First();
                var last = points.Last();

                if (first.Latitude != last.Latitude || first.Longitude != last.Longitude || first.Altitude != last.Altitude)
                {
                    // The closing point is a new Point that copies only the latitude, longitude
                    // and altitude of the first point.
                    points.Add(new Point() { Latitude = first.Latitude, Longitude = first.Longitude, Altitude = first.Altitude });
                }
            }

            // A closed ring needs more than three points: triangle A,B,C becomes A,B,C,A and is
            // returned, while A,B becomes A,B,A and yields null.
            return points.Count > 3 ? points : null;
        }
    }
}
