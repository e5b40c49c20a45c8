/*
 * Extends the time mask reader to keep the Z attribute as LoadFile and the whole yield_calibration
 * child element, serialized with its tags, as YieldCalibration.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
    internal class BrimetoIsoTimeMask : IsoTimeMask
    {
        public string LoadFile { get; private set; }

        public string YieldCalibration { get; private set; }

        protected override void ReadChildren(XElement element)
        {
            // Base children are read first, so PTN and DLV handling is unchanged. YieldCalibration
            // stays null when the element is absent.
            base.ReadChildren(element);

            var yieldCalibrationElement = element.Element("yield_calibration");
            if (yieldCalibrationElement != null)
            {
                YieldCalibration = yieldCalibrationElement.ToString();
            }
        }

        protected override void ReadAttributes(XElement element)
        {
            base.ReadAttributes(element);

            LoadFile = element.StringAttribute("Z");
        }
    }
}
