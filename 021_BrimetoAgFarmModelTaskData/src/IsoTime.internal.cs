/*
 * Holds one TIM time entry. ReadAttributes stores start and stop with DateTime.MinValue and
 * DateTime.MaxValue standing in for absent values, and ReadChildren takes the first PTN position
 * and every DLV data log value as repository-made objects. Start and Stop can only be set from
 * outside; callers read them through StartUTC and StopUTC, which convert real times using the
 * reader settings' default local time and pass the sentinels through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Extensions;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("TIM")]
    internal class IsoTime : IsoXmlElement
    {
        private List<IsoDataLogValue> _values = new List<IsoDataLogValue>();
        
        // Public Time Properties
        public DateTime Start { private get; set; }
        /// <summary>
        /// Like Start, the getter is private, so outside code sees the stop time only through
        /// StopUTC.
        /// </summary>
        public DateTime Stop { private get; set; }
        public ulong? Duration { get; set; }
        public IsoTimeType Type { get; set; }

        public IEnumerable<IsoDataLogValue> Values
        {
            get { return _values; }
        }

        public IsoPosition Position { get; set; }

        public DateTime StartUTC
        {
            get
            {
                // A MinValue start means attribute A was absent; it, and any start when
                // ReaderSettings is null, is returned as stored rather than converted.
                if (Start != DateTime.MinValue && TaskDataHelper.ReaderSettings != null)
                    return Start.ConvertTimeToUtc(TaskDataHelper.ReaderSettings.DefaultLocalTime);
                else
                    return Start;
            }
        }

        public DateTime StopUTC
        {
            get
            {
                // A MaxValue stop means attribute B was absent and is kept as the sentinel, as is
                // any stop read without ReaderSettings.
                if (Stop != DateTime.MaxValue && TaskDataHelper.ReaderSettings != null)
                    return Stop.ConvertTimeToUtc(TaskDataHelper.ReaderSettings.DefaultLocalTime);
                else
                    return Stop;
            }
        }

        protected override void ReadAttributes(XElement element)
        {
            // The defaults mark absent attributes, which StartUTC and StopUTC then leave
            // unconverted.
            Start = element.DateTimeAttribute("A", DateTime.MinValue);
            Stop = element.DateTimeAttribute("B", DateTime.MaxValue);
            Duration = element.NullableULongAttribute("C");
            // Type is read as a short and written back as an int.
            Type = (IsoTimeType)element.ShortAttribute("D");
        }

        protected override void ReadChildren(XElement element)
        {
            XElement ptnEle = element.Element("PTN");
            if (ptnEle != null)
            {
                var position = TaskDataHelper.IsoRepository.NewPosition();
                position.ReadXml(ptnEle);
                Position = position;
            }

            // Each DLV child is appended to _values in document order.
            foreach (var ele in element.Elements("DLV"))
            {
                var dlv = TaskDataHelper.IsoRepository.NewDataLogValue();
                dlv.ReadXml(ele);
                _values.Add(dlv);
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Start.ToIsoXmlString());
            // A missing stop, held as its MaxValue sentinel, is left out again, since
            // ToIsoXmlString gives null for it. The position and data log values are read but not
            // written.
            element.SetAttributeValue("B", Stop.ToIsoXmlString());
            element.SetAttributeValue("C", Duration);   
            element.SetAttributeValue("D", (int) Type);
        }
    }
}
