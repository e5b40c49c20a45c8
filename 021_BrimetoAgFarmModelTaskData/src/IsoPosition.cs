namespace Brimeto.Ag.FarmModel.TaskData
{
  using System.Xml.Linq;

  /// <summary>
  /// ISO position element representation.
  /// </summary>
  [IsoXmlElementName("PTN")]
  internal class IsoPosition  : IsoXmlElement
  {
    /// <summary>
    /// Gets the latitude position in decimal degree.
    /// </summary>
    public double Latitude { get; private set; }

    /// <summary>
    /// Gets the longitude position in decimal degree.
    /// </summary>
    public double Longitude { get; private set; }

    /// <summary>
    /// Gets the altitude in mm.
    /// </summary>
    public long? Altitude { get; private set; }

    /// <summary>
    /// Gets the position estimate status.
    /// </summary>
    public IsoPositionStatusType Status { get; private set; }

    /// <summary>
    /// Gets the position dilution of precision.
    /// </summary>
    public double? PDOP { get; private set; }

    /// <summary>
    /// Gets the horizontal dilution of precision.
    /// </summary>
    public double? HDOP { get; private set; }

    /// <summary>
    /// Gets the number of satellites in use.
    /// </summary>
    public byte Satellites { get; private set; }

    /// <summary>
    /// Gets the GPS time.
    /// </summary>
    public ulong UtcTime { get; private set; }

    /// <summary>
    /// Gets the GPS date.
    /// </summary>
    public ushort UtcDate { get; private set; }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    /// <param name="element">The XElement of the ISO XML.</param>
    protected override void ReadAttributes(XElement element)
    {
      // All values are stored as read: altitude in millimetres and the time and date as raw
      // integers, with no conversion.
      Latitude = element.DoubleAttribute("A");
      Longitude = element.DoubleAttribute("B");
      Altitude = element.NullableLongAttribute("C");
      Status = (IsoPositionStatusType)element.ShortAttribute("D");
      PDOP = element.NullableDoubleAttribute("E");
      HDOP = element.NullableDoubleAttribute("F");
      // Satellites, time and date are read as plain numbers; only altitude, PDOP and HDOP may be
      // missing and so are nullable.
      Satellites = element.ByteAttribute("G");
      UtcTime = element.ULongAttribute("H");
      UtcDate = element.UShortAttribute("I");
    }

    /// <summary>
    /// Writes the attributes.
    /// </summary>
    /// <param name="element">The element to write the attributes to.</param>
    protected override void WriteAttributes(XElement element)
    {
      element.SetAttributeValue("A", Latitude);
      element.SetAttributeValue("B", Longitude);
      // Nullable values such as Altitude, PDOP and HDOP are written only when they have a value,
      // since LINQ to XML removes an attribute set to null.
      element.SetAttributeValue("C", Altitude);
      element.SetAttributeValue("D", (short)Status);
      element.SetAttributeValue("E", PDOP);
      element.SetAttributeValue("F", HDOP);
      element.SetAttributeValue("G", Satellites);
      element.SetAttributeValue("H", UtcTime);
      element.SetAttributeValue("I", UtcDate);
    }
  }
}
