/*
 * Maps a GGP element to a guidance group with an id, a name, its guidance patterns and its
 * boundary polygons. Reading turns each GPN child into a pattern and each PLN child into a
 * polygon, both created through the repository factory. Writing emits the id and name attributes,
 * then every pattern, then every polygon, so output puts all patterns before all polygons whatever
 * the input order. SetPatterns lets other code swap in a pattern list before writing.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    ///     ISO-XML representation of a guidance group,
    ///     which contains guidance patterns and optional boundaries.
    /// </summary>
    [IsoXmlElementName("GGP")]
    internal class IsoGuidanceGroup : IsoIdXmlElement
    {
        private List<IsoGuidancePattern> _patterns = new List<IsoGuidancePattern>();
        private List<IsoPolygon> _boundaries = new List<IsoPolygon>();

        public IEnumerable<IsoGuidancePattern> Patterns
        {
            get { return _patterns; }
        }

        public IEnumerable<IsoPolygon> BoundaryPolygons
        {
            get { return _boundaries; }
        }

        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
        }

        protected override void ReadChildren(XElement element)
        {
            // Patterns and polygons are appended to the existing lists, so a second read into the
            // same instance adds to them.
            foreach (var gpn in element.Elements("GPN"))
            {
                var guidancePattern = TaskDataHelper.IsoRepository.NewGuidancePattern();
                guidancePattern.ReadXml(gpn);
                _patterns.Add(guidancePattern);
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
        }

        protected override void WriteChildren(XElement element)
        {
            foreach (var guidancePattern in _patterns)
            {
                guidancePattern.WriteXml(element);
            }

            foreach (var polygon in _boundaries)
            {
                polygon.WriteXml(element);
            }
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes to that list show up in
        /// Patterns and in the written output.
        /// </summary>
        internal void SetPatterns(List<IsoGuidancePattern> groupPatterns)
        {
            _patterns = groupPatterns;
        }
    }
}
