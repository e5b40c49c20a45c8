namespace Brimeto.Ag.FarmModel.TaskData
{
    using System;
    using System.Xml.Linq;
    using Extensions;

    /// <summary>
    /// Implements the isoXml element "ASP".
    /// </summary>
    [IsoXmlElementName("ASP")]
    internal class IsoAllocationStamp : IsoXmlElement
    {
        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>The start.</value>
        public DateTime Start { private get; set; }

        /// <summary>
        /// Gets or sets the stop.
        /// </summary>
        /// <value>The stop.</value>
        public DateTime Stop { private get;  set; }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public ulong? Duration { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public IsoAllocationStampType Type { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public IsoPosition Position { get; set; }

        /// <summary>
        /// Gets the start in UTC time.
        /// </summary>
        /// <value>The start in UTC time.</value>
        public DateTime StartUTC
        {
            // MinValue marks a missing start and is returned as it is instead of being converted.
            get
            {
                // Without reader settings there is no local zone to convert from, so the stored
                // value is returned unchanged.
                if (this.Start != DateTime.MinValue && TaskDataHelper.ReaderSettings != null)
                {
                    return Start.ConvertTimeToUtc(TaskDataHelper.ReaderSettings.DefaultLocalTime);
                }

                return this.Start;
            }
        }

        /// <summary>
        /// Gets the stop in UTC time.
        /// </summary>
        /// <value>The stop in UTC time.</value>
        public DateTime StopUTC
        {
            get
            {
                // MaxValue marks a missing stop, matching the default used in ReadAttributes.
                if (this.Stop != DateTime.MaxValue && TaskDataHelper.ReaderSettings != null)
                {
                    return Stop.ConvertTimeToUtc(TaskDataHelper.ReaderSettings.DefaultLocalTime);
                }

                return this.Stop;
            }
        }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            // MinValue and MaxValue are the defaults for a missing start and stop; the checks
            // below and the UTC getters depend on these exact markers.
            this.Start = element.DateTimeAttribute("A", DateTime.MinValue);
            this.Stop = element.DateTimeAttribute("B", DateTime.MaxValue);

            this.Duration = element.NullableULongAttribute("C");
            // A missing or invalid "D" reads as 0 and is cast to the enum as it is.
            this.Type = (IsoAllocationStampType)element.ShortAttribute("D");

            // With both ends known and no positive duration, the duration is worked out in whole
            // seconds, truncated; for example 08:00:00 to 08:01:30.7 gives 90.
            if (this.Start != DateTime.MinValue && this.Stop != DateTime.MaxValue && 
                (this.Duration == null || this.Duration == 0))
            {
                //// Set the duration based on start + stop
                this.Duration = (ulong)this.Stop.Subtract(this.Start).TotalSeconds;
                // Returning here keeps the given start and stop as they are, with no further
                // derivation.
                return;
            }

            // With only the stop and a positive duration, the start is placed that many seconds
            // earlier; stop 10:00:00 with 600 gives 09:50:00.
            if (this.Start == DateTime.MinValue && this.Stop != DateTime.MaxValue && 
                this.Duration != null && this.Duration > 0)
            {
                //// Give the start based on stop + duration
                this.Start = this.Stop.AddSeconds(-(double)this.Duration.GetValueOrDefault()); 
                return;
            }

            // With only the start and a positive duration, the stop follows it; start 09:50:00
            // with 600 gives 10:00:00. If none of the three cases applies, the values stay as
            // read.
            if (this.Start != DateTime.MinValue && this.Stop == DateTime.MaxValue && 
                this.Duration != null && this.Duration > 0)
            {
                //// Give the stop based on start + duration
                this.Stop = this.Start.AddSeconds(this.Duration.GetValueOrDefault()); 
            }
        }

        /// <summary>
        /// Reads the Xml element's child elements into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadChildren(XElement element)
        {
            // Only the first PTN child is read; any further PTN children are ignored.
            var PTN = element.Element("PTN");
            if (PTN != null)
            {
                // Instances come from the repository factory and not from new, so the repository
                // controls which type is created.
                IsoPosition position = TaskDataHelper.IsoRepository.NewPosition();
                position.ReadXml(PTN);
                this.Position = position;
            }
        }

        /// <summary>
        /// Writes the Xml element's attributes from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteAttributes(XElement element)
        {
            // Missing ends are written as their MinValue or MaxValue markers, in whatever form
            // ToIsoXmlString gives them.
            element.SetAttributeValue("A", this.Start.ToIsoXmlString());
            element.SetAttributeValue("B", this.Stop.ToIsoXmlString());
            // SetAttributeValue removes the attribute when the value is null, so an unknown
            // duration leaves "C" out.
            element.SetAttributeValue("C", this.Duration);
            // Written as an integer so it matches the ShortAttribute read.
            element.SetAttributeValue("D", (int)this.Type);
        }

        /// <summary>
        /// Writes the Xml element's child elements from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteChildren(XElement element)
        {
            if (this.Position != null)
            {
                // Position is written as a child of this element, so it appears after this
                // element's own attributes have been set.
                this.Position.WriteXml(element);
            }
        }
    }
}
