/*
 * Models a DPT device property. The raw integer value and the DDI come from XML, and Initialize
 * converts the raw value using the scale and offset of the entity the device finds for that DDI.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DPT")]
    internal class IsoDeviceProperty : IsoXmlElement
    {
        public double Value { get; private set; }

        public TaskDataEntity Entity { get; private set; }

        public ushort ObjectId { get; private set; }

        public ushort DDI { get; private set; }

        public long RawValue { get; private set; }

        public string Name { get; private set; }

        public ushort DVPObjectId { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            ObjectId = element.UShortAttribute("A");
            DDI = element.DDIAttribute("B");
            RawValue = element.LongAttribute("C");
            Name = element.StringAttribute("D");
            DVPObjectId = element.UShortAttribute("E");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", ObjectId);
            // Written as four uppercase hex digits; for example, 116 becomes "0074".
            element.SetAttributeValue("B", DDI.ToString("X4"));
            element.SetAttributeValue("C", RawValue);
            element.SetAttributeValue("D", Name.Truncate(32));
            element.SetAttributeValue("E", DVPObjectId);
        }

        public void Initialize(IsoDevice isoDevice)
        {
            var entity = isoDevice.GetOrCreateEntity(DDI, 0, 0, 0);

            if (entity != null)
            {
                Entity = entity;
                // Example: RawValue 1500 with Scale 0.001 and Offset 0 gives 1.5. Without an
                // entity, Value stays 0 and Entity stays null.
                Value = ((double)RawValue * entity.Scale) + entity.Offset;
            }
        }
    }
}
