/*
 * Parses one XML element's attributes and the A attribute of each DOR descendant. It then derives
 * a Type from the raw type code and from the parent element's already derived type, looked up in
 * the list the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BraviTor
{
    class DeviceElement
    {
        public String ElementId { get { return _elementId; } }
        public String Description { get { return _description; } }
        public int ObjectId { get { return _objectId; } }

        private string _elementId, _description;
        private int _objectId, _type, _number, _parentId;
        private List<int> _dorList = new List<int>();

        public ElementType Type { get; private set; }

        public DeviceElement(List<DeviceElement> elements, XElement det)
        {
            _elementId = Helper.GetAttribute(det, "A");
            _objectId = Helper.GetIntAttribute(det, "B");
            _type = Helper.GetIntAttribute(det, "C");
            _description = Helper.GetAttribute(det, "D");
            _number = Helper.GetIntAttribute(det, "E");
            _parentId = Helper.GetIntAttribute(det, "F");
            foreach (var child in det.Descendants("DOR"))
            {
                _dorList.Add(Helper.GetIntAttribute(child, "A"));
            }

            // If several elements share the parent id, only the first is used.
            var parent = elements.FirstOrDefault(e => e.ObjectId == _parentId);

            // Type code 1 marks a device whatever its parent.
            if (_type == 1)
            {
                Type = ElementType.ElementType_Device;
            }
            else if (parent != null && parent.Type == ElementType.ElementType_Device)
            {
                // A child of a device with at least one DOR reference is a job, otherwise a baler
                // type.
                if (_dorList.Count > 0)
                    Type = ElementType.ElementType_Job;
                else
                    Type = ElementType.ElementType_BalerType;
            }
            else if (parent != null && parent.Type == ElementType.ElementType_Job)
            {
                // Under a job, a DOR reference means a bale and none means a crop type; with any
                // other parent, Type keeps the enum's default value.
                if (_dorList.Count > 0)
                    Type = ElementType.ElementType_Bale;
                else
                    Type = ElementType.ElementType_CropType;
            }
        }

        public void UpdateDescription(string desc)
        {
            _description = desc;
        }
    }
}
