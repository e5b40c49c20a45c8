/*
 * Represents a DET device element that, after reading its attributes and DOR children, is bound to
 * its owning device so those object-id references can be resolved. Initialize sorts each
 * referenced device object into a process-data list or a property list. GetOrCreateProcessData and
 * GetPropertyValue then search those lists; GetOrCreateProcessData falls back to the device to
 * create missing process data and caches what it gets. Reading must come before Initialize,
 * because the lookups depend on the references already being loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DET")]
    internal class IsoDeviceElement : IsoIdXmlElement
    {
        /// <summary>
        /// Kept apart from the resolved lists so that writing reproduces every DOR child, including
        /// ones that resolved to nothing.
        /// </summary>
        private readonly List<IsoDeviceObjectReference> _deviceObjectReferences = new List<IsoDeviceObjectReference>();
        private readonly List<IsoDeviceProperty> _properties = new List<IsoDeviceProperty>();
        private readonly List<IsoDeviceProcessData> _processDatas = new List<IsoDeviceProcessData>();

        public IsoDevice Device { get; private set; }


        public ushort ObjectId { get; set; }

        public IsoDeviceElementType Type { get; set; }

        public ulong ElementNumber { get; set; }

        public ushort ParentObjectId { get; set; }

        public IEnumerable<IsoDeviceObjectReference> DeviceObjectReferences => _deviceObjectReferences;

        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            ObjectId = element.UShortAttribute("B");
            Type = (IsoDeviceElementType)(int)element.ShortAttribute("C");
            Name = element.StringAttribute("D");
            ElementNumber = element.ULongAttribute("E");
            ParentObjectId = element.UShortAttribute("F");
        }

        protected override void ReadChildren(XElement element)
        {
            foreach (var child in element.Elements("DOR"))
            {
                var doc = TaskDataHelper.IsoRepository.NewDeviceObjectReference();
                doc.ReadXml(child);
                _deviceObjectReferences.Add(doc);
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Id);
            element.SetAttributeValue("B", ObjectId);
            element.SetAttributeValue("C", (int)Type);
            element.SetAttributeValue("D", Name.Truncate(32));
            element.SetAttributeValue("E", ElementNumber);
            element.SetAttributeValue("F", ParentObjectId);
        }

        protected override void WriteChildren(XElement element)
        {
            foreach (var deviceObjectReference in _deviceObjectReferences)
            {
                deviceObjectReference.WriteXml(element);
            }
        }

        public void Initialize(IsoDevice device)
        {
            Device = device;

            // Runs after ReadXml: each reference whose ObjectId the device knows is filed by its
            // runtime type, while unknown ids and objects of other types go into neither list.
            foreach (var deviceObjectReference in _deviceObjectReferences)
            {
                var deviceObject = device.GetDeviceObject(deviceObjectReference.ObjectId);

                if (deviceObject != null)
                {
                    if (deviceObject is IsoDeviceProcessData)
                    {
                        _processDatas.Add(deviceObject as IsoDeviceProcessData);
                    }
                    else if (deviceObject is IsoDeviceProperty)
                    {
                        _properties.Add(deviceObject as IsoDeviceProperty);
                    }
                }
            }
        }

        public IsoDeviceProcessData GetOrCreateProcessData(TaskDataEntity entity)
        {
            var processData = _processDatas.FirstOrDefault(v => v.Entity == entity);

            if (processData == null)
            {
                // Device is set only by Initialize, so calling this before Initialize throws
                // whenever no cached match exists.
                processData = Device.GetOrCreateProcessData(entity);

                // Only a non-null result is cached, so a later call for the same entity asks the
                // device again.
                if (processData != null)
                {
                    _processDatas.Add(processData);
                }
            }

            return processData;
        }

        public double? GetPropertyValue(EntityType entityType)
        {
            double? retVal = null;

            // Properties whose Initialize found no entity are skipped. The first match wins, and
            // when nothing matches the result is null, not zero.
            var property = _properties.FirstOrDefault(p => p.Entity != null && p.Entity.EntityType == entityType);
            if (property != null)
            {
                retVal = property.Value;
            }

            return retVal;
        }

        /// <summary>
        /// Like GetPropertyValue, this skips properties that never got an entity.
        /// </summary>
        public bool HasWidth()
        {
            return _properties.Any(o => o.Entity != null && (o.Entity.EntityType == EntityType.MaximumWidth ||
                                        o.Entity.EntityType == EntityType.Width));
        }
    }
}
