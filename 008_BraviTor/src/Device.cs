/*
 * Builds a device model from one XML element by copying its attributes A through G into fields,
 * then wrapping every DPD descendant as a DeviceProcessData and every DET descendant as a
 * DeviceElement. Elements are built in document order, and each one is classified against the
 * elements built before it. Later lookups take the first element matching an object id or a
 * derived type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BraviTor
{
    class Device
    {
        private string _deviceId, _description, _serialNumber, _version, _masterNAME, _structure, _localization;
        public string DeviceId { get { return _deviceId; } }
        public string Description { get { return _description; } }
        public string SerialNumber { get { return _serialNumber; } }

        private List<DeviceProcessData> _dpdList = new List<DeviceProcessData>();
        private List<DeviceElement> _elements = new List<DeviceElement>();

        public Device(XElement dvc)
        {
            _deviceId = Helper.GetAttribute(dvc, "A");
            _description = Helper.GetAttribute(dvc, "B");
            _version = Helper.GetAttribute(dvc, "C");
            _masterNAME = Helper.GetAttribute(dvc, "D");
            _serialNumber = Helper.GetAttribute(dvc, "E");
            _structure = Helper.GetAttribute(dvc, "F");
            _localization = Helper.GetAttribute(dvc, "G");
            var extension = Helper.GetAttribute(dvc, "Z");

            // Loop over DPD
            foreach (var child in dvc.Descendants("DPD"))
            {
                _dpdList.Add(new DeviceProcessData(child));
            }
            // Loop over DET
            foreach (var child in dvc.Descendants("DET"))
            {
                // The list is passed before the new element is added, so a parent listed after its
                // child is not found and the child's type stays unset.
                _elements.Add(new DeviceElement(_elements, child));
            }

        }

        /// <summary>
        /// An object id with no matching element is reported as a device.
        /// </summary>
        public ElementType GetElementType(int objectId)
        {
            var element = _elements.FirstOrDefault(e => e.ObjectId == objectId);
            if (element == null)
                return ElementType.ElementType_Device;
            else
                return element.Type;
        }

        public string GetCropType()
        {
            var element = _elements.FirstOrDefault(e => e.Type == ElementType.ElementType_CropType);
            return element == null ? "" : element.Description;
        }

        public string GetJobName()
        {
            var element = _elements.FirstOrDefault(e => e.Type == ElementType.ElementType_Job);
            return element == null ? "" : element.Description;
        }

        public string GetBalerType()
        {
            var element = _elements.FirstOrDefault(e => e.Type == ElementType.ElementType_BalerType);
            // Unlike the other getters, a missing element falls back to the serial number instead
            // of an empty string.
            return element == null ? _serialNumber : element.Description;
        }

        public void UpdateFromCHD(int objectId, string desc)
        {
            // desc must not be null because Trim is called on it; text that is only whitespace
            // trims to empty and leaves the existing description unchanged.
            desc = desc.Trim();
            var element = _elements.FirstOrDefault(e => e.ObjectId == objectId);
            if (element != null)
                if (!string.IsNullOrEmpty(desc))
                    element.UpdateDescription(desc);
        }
    }
}
