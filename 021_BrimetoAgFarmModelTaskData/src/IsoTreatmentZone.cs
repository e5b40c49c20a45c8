/*
 * Models a TZN element: a byte code, a name, an optional colour, polygons and process data
 * variables. It can be read from XML, written back, or filled from prescription data through
 * AddVariable and AddPolygon. All child objects are obtained from TaskDataHelper.IsoRepository.
 * Writing always emits the PDV variables before the PLN polygons, matching the declaration above,
 * whatever order they were read or added in.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    //<!ELEMENT TZN (
    // PDV*,
    // PLN*
    //)>
    //<!ATTLIST TZN
    // A CDATA #REQUIRED
    // B CDATA #REQUIRED
    // C CDATA #IMPLIED
    //>
    [IsoXmlElementName("TZN")]
    internal class IsoTreatmentZone : IsoXmlElement
    {
        private readonly List<IsoPolygon> _polygons = new List<IsoPolygon>();
        private readonly List<IsoProcessDataVariable> _variables = new List<IsoProcessDataVariable>();

        public byte Code { get; set; }

        public string Name { get; set; }

        public byte? Colour { get; set; }

        public IEnumerable<IsoPolygon> Polygons => _polygons;

        public IEnumerable<IsoProcessDataVariable> Variables => _variables;

        protected override void ReadAttributes(XElement element)
        {
            Code = element.ByteAttribute("A");
            Name = element.StringAttribute("B");
            // Colour is nullable, so an absent value can be kept. On writing, a null Colour makes
            // SetAttributeValue leave the C attribute out.
            Colour = element.NullableByteAttribute("C");
        }

        protected override void ReadChildren(XElement element)
        {
            foreach (var polygonElement in element.Elements("PLN"))
            {
                IsoPolygon polygon = TaskDataHelper.IsoRepository.NewPolygon();
                polygon.ReadXml(polygonElement);
                _polygons.Add(polygon);
            }

            foreach (var variableElement in element.Elements("PDV"))
            {
                IsoProcessDataVariable variable = TaskDataHelper.IsoRepository.NewProcessDataVariable();
                variable.ReadXml(variableElement);
                _variables.Add(variable);
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Code);
            // Names longer than 32 characters are cut to 32 before writing.
            element.SetAttributeValue("B", Name.Truncate(32));
            element.SetAttributeValue("C", Colour);
        }

        protected override void WriteChildren(XElement element)
        {
            foreach (var processDataVariable in _variables)
            {
                processDataVariable.WriteXml(element);
            }

            foreach (var polygon in _polygons)
            {
                polygon.WriteXml(element);
            }
        }

        /// <summary>
        /// Builds a PDV from a prescription channel. The DDI comes from the channel, and the value
        /// is converted with ToXmlValue, or 0 when rawValue is null, in which case ToXmlValue is
        /// not called. The product's object id is attached, along with a value presentation id
        /// registered through AddLegend.
        /// </summary>
        internal void AddVariable(RxChannel rxChannel, double? rawValue)
        {
            IsoProcessDataVariable variable = TaskDataHelper.IsoRepository.NewProcessDataVariable();
            variable.DDI = rxChannel.GetDDI();
            variable.Value = rawValue.HasValue ? rxChannel.ToXmlValue(rawValue.Value) : 0;
            variable.ProductId = TaskDataHelper.IsoRepository.GetObjectId(rxChannel.Product);
            variable.ValuePresentationId = TaskDataHelper.IsoRepository.AddLegend(rxChannel);
            _variables.Add(variable);
        }

        internal void AddPolygon(RxPolygon rxPolygon)
        {
            var polygon = TaskDataHelper.IsoRepository.NewPolygon();
            polygon.FromPolygon(rxPolygon.Geometry);
            // The type is set after FromPolygon, so the polygon is always marked as a treatment
            // zone whatever FromPolygon left.
            polygon.Type = IsoPolygonType.TreatmentZone;
            _polygons.Add(polygon);
        }
    }
}
