/*
 * Models a DPD process-data entry whose numeric attributes come from XML; Initialize later
 * attaches the device entity that matches its DDI. A second constructor and
 * CreateDefaultProcessData build instances in code instead of from XML.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DPD")]
    internal class IsoDeviceProcessData : IsoXmlElement
    {
        public IsoDeviceProcessData()
        {
        }

        /// <summary>
        /// Only Entity and Name are set here; ObjectId, DDI and the other attributes keep their
        /// default of zero.
        /// </summary>
        public IsoDeviceProcessData(TaskDataEntity entity)
        {
            Entity = entity;
            Name = entity.Description;
        }

        public TaskDataEntity Entity { get; private set; }

        public ushort ObjectId { get; private set; }

        public ushort DDI { get; private set; }

        public IsoDeviceProcessDataPropertyType Property { get; private set; }

        public IsoDeviceProcessDataTriggerMethodType TriggerMethod { get; private set; }

        public string Name { get; private set; }

        public ushort? DVPObjectId { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            ObjectId = element.UShortAttribute("A");
            DDI = element.DDIAttribute("B");
            Property = (IsoDeviceProcessDataPropertyType)(int)element.ShortAttribute("C");
            TriggerMethod = (IsoDeviceProcessDataTriggerMethodType)(int)element.ShortAttribute("D");
            Name = element.StringAttribute("E");
            DVPObjectId = element.NullableUShortAttribute("F");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", ObjectId);
            // The DDI is written as four uppercase hex digits; for example, 116 becomes "0074".
            element.SetAttributeValue("B", DDI.ToString("X4"));
            element.SetAttributeValue("C", (int)Property);
            element.SetAttributeValue("D", (int)TriggerMethod);
            element.SetAttributeValue("E", Name.Truncate(32));
            element.SetAttributeValue("F", DVPObjectId);
        }

        public void Initialize(IsoDevice isoDevice)
        {
            var entity = isoDevice.GetOrCreateEntity(DDI, 0, 0, 0);

            // When the device returns no entity, any Entity set earlier, such as by the entity
            // constructor, is kept.
            if (entity != null)
            {
                Entity = entity;
            }
        }

        public bool IsTotal()
        {
            // True when the Total bit is set in the trigger flags, whatever other bits are also
            // set.
            return (TriggerMethod & IsoDeviceProcessDataTriggerMethodType.Total) != 0;
        }

        internal static IsoDeviceProcessData CreateDefaultProcessData()
        {
            // Built through the repository factory rather than a constructor and then given fixed
            // values; Entity stays unset until Initialize.
            var retVal = TaskDataHelper.IsoRepository.NewDeviceProcessData();
            retVal.ObjectId = 1;
            retVal.DDI = IsoDevice.RDPR;
            retVal.Property = IsoDeviceProcessDataPropertyType.UNKNOWN;
            retVal.TriggerMethod = IsoDeviceProcessDataTriggerMethodType.All;
            retVal.Name = "Default";
            return retVal;
        }
    }
}
