/*
 * Reads a TMR element. Attributes A to D become the Start, Stop, Duration and Type strings, an
 * optional PTN child becomes the position mask, and each DLV child is appended to the value masks.
 * Child objects come from TaskDataHelper.IsoRepository, so the active repository decides their
 * concrete types. Only reading is overridden in this class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    //<!ELEMENT TMR (
    // PTN?,
    //DLV
    //)>
    //<!ATTLIST TMR
    // A CDATA #REQUIRED
    // B CDATA #REQUIRED
    // C CDATA #IMPLIED
    // D CDATA #IMPLIED
    //>
    internal class IsoTimeMask : IsoXmlElement
    {
        private readonly List<IsoDataLogValueMask> _valueMasks = new List<IsoDataLogValueMask>();

        public string Start { get; set; }

        public string Stop { get; set; }

        public string Duration { get; set; }

        public string Type { get; set; }

        public IsoPositionMask PositionMask { get; set; }

        public IEnumerable<IsoDataLogValueMask> ValueMasks => _valueMasks;

        protected override void ReadAttributes(XElement element)
        {

            // Values are kept as raw strings without parsing, so interpreting times and durations
            // is left to callers.
            Start = element.StringAttribute("A");
            Stop = element.StringAttribute("B");
            Duration = element.StringAttribute("C");
            Type = element.StringAttribute("D");
        }

        protected override void ReadChildren(XElement element)
        {
            XElement positionMaskElement = element.Element("PTN");
            if (positionMaskElement != null)
            {
                IsoPositionMask positionMask = TaskDataHelper.IsoRepository.NewPositionMask();
                positionMask.ReadXml(positionMaskElement);
                PositionMask = positionMask;
            }

            // Value masks keep the document order of the DLV elements. The list is never cleared,
            // so reading into the same instance twice appends to the earlier masks.
            foreach (var dataLogElement in element.Elements("DLV"))
            {
                IsoDataLogValueMask dataLogValueMask = TaskDataHelper.IsoRepository.NewDataLogValueMask();
                dataLogValueMask.ReadXml(dataLogElement);
                _valueMasks.Add(dataLogValueMask);
            }
        }
    }
}
