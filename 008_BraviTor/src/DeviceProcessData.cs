/*
 * Copies one XML element's attributes A through F into private fields, reading B with
 * GetDDIAttribute and the other numbers with GetIntAttribute; no member exposes these values.
 */
using System.Xml.Linq;

namespace BraviTor
{
    class DeviceProcessData
    {
        private int _objectId, _DDI, _property, _triggerMethod, _dvpId;
        private string _description;

        public DeviceProcessData(XElement dpd)
        {
            _objectId = Helper.GetIntAttribute(dpd, "A");
            _DDI = Helper.GetDDIAttribute(dpd, "B");
            _property = Helper.GetIntAttribute(dpd, "C");
            _triggerMethod = Helper.GetIntAttribute(dpd, "D");
            _description = Helper.GetAttribute(dpd, "E");
            _dvpId = Helper.GetIntAttribute(dpd, "F");
        }
    }
}
