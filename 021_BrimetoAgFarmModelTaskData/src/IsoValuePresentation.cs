/*
 * Reads and writes VPN elements, which hold an offset, a scale, a decimal count, a unit
 * description and an optional colour legend reference under an id. IsoValuePresentationComparer
 * compares those five values and ignores Id. Two presentations with different ids but identical
 * settings therefore count as equal, so duplicates can be detected in hashed collections.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Collections;

namespace Brimeto.Ag.FarmModel.TaskData
{
    //<!ELEMENT VPN EMPTY>
    //<!ATTLIST VPN
    // A CDATA #REQUIRED
    // B CDATA #REQUIRED
    // C CDATA #REQUIRED
    // D CDATA #REQUIRED
    // E CDATA #IMPLIED
    // F CDATA #IMPLIED
    //>
    [IsoXmlElementName("VPN")]
    internal class IsoValuePresentation : IsoIdXmlElement
    {
        public long Offset { get; set; }

        public double Scale { get; set; }

        public byte Decimals { get; set; }

        public string UnitDescription { get; set; }
        
        public string ColourLegendId { get; set; }

        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Offset = element.LongAttribute("B");
            Scale = element.DoubleAttribute("C");
            Decimals = element.ByteAttribute("D");
            UnitDescription = element.StringAttribute("E");
            ColourLegendId = element.StringAttribute("F");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Id);
            element.SetAttributeValue("B", Offset);
            // Scale is cast to decimal so the attribute text comes from decimal formatting rather
            // than double formatting. The cast throws OverflowException for NaN, infinities or
            // values beyond decimal's range.
            element.SetAttributeValue("C", (decimal)Scale);
            element.SetAttributeValue("D", Decimals);
            element.SetAttributeValue("E", UnitDescription.Truncate(32));
            element.SetAttributeValue("F", ColourLegendId);
        }
    }

    internal class IsoValuePresentationComparer : IEqualityComparer<IsoValuePresentation>
    {

        public bool Equals(IsoValuePresentation x, IsoValuePresentation y)
        {
            // Scale is compared with exact double equality, so scales that differ only by rounding
            // are unequal. Strings use ordinal == comparison, under which two nulls are equal.
            return x.Offset == y.Offset && x.Scale == y.Scale && x.Decimals == y.Decimals && x.UnitDescription == y.UnitDescription &&
                   x.ColourLegendId == y.ColourLegendId;
        }

        public int GetHashCode(IsoValuePresentation obj)
        {
            // Combines the same five fields as Equals with the 17/23 multiply-and-add pattern.
            // Inside unchecked, overflow wraps instead of throwing, and null strings contribute 0,
            // so equal presentations always hash equally.
            return
                unchecked(
                    (
                        (
                            (
                                (unchecked(17*23) + obj.Offset.GetHashCode())*23 +
                                obj.Scale.GetHashCode())*23
                            + obj.Decimals.GetHashCode())*23
                        + (obj.UnitDescription?.GetHashCode() ?? 0))*23 + (obj.ColourLegendId?.GetHashCode() ?? 0));
        }
    }
}
