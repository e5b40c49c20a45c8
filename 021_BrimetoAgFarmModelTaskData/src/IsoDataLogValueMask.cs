/*
 * Reads six attributes, A to F, of a data-log value mask. It keeps each one as raw text, so no
 * number or hex value is parsed. Only reading is defined here.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    class IsoDataLogValueMask : IsoXmlElement
    {
        /// <summary>
        /// The DDI is kept as its text form, not parsed into a ushort as the trigger and value
        /// classes do.
        /// </summary>
        public string DDI { get; private set; }            // = "A";
        public string MaskValue { get; private set; }            // = "B";
        public string ElementId { get; private set; }       // = "C";
        public string PGN { get; private set; }             // = "D";
        public string PGNStartBit { get; private set; }      // = "E";
        public string PGNStopBit { get; private set; }       // = "F";

        protected override void ReadAttributes(XElement element)
        {
            DDI = element.StringAttribute("A");
            MaskValue = element.StringAttribute("B");
            ElementId = element.StringAttribute("C");
            PGN = element.StringAttribute("D");
            PGNStartBit = element.StringAttribute("E");
            PGNStopBit = element.StringAttribute("F");
        }
    }
}
