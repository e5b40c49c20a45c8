namespace Brimeto.Ag.FarmModel.TaskData
{
  using System.Xml.Linq;

  /// <summary>
  /// Position mask XML element representation.
  /// </summary>
  internal class IsoPositionMask : IsoXmlElement
  {
    /// <summary>
    /// Gets or sets whether the latitude position in decimal degree has been masked.
    /// </summary>
    public string Latitude { get; set; }

    /// <summary>
    /// Gets or sets whether the longitude position in decimal degree has been masked.
    /// </summary>
    public string Longitude { get; set; }

    /// <summary>
    /// Gets or sets whether the altitude in mm has been masked.
    /// </summary>
    public string Altitude { get; set; }

    /// <summary>
    /// Gets or sets whether the position estimate status has been masked.
    /// </summary>
    public string Status { get; set; }

    /// <summary>
    /// Gets or sets whether the position dilution of precision has been masked.
    /// </summary>
    public string PDOP { get; set; }

    /// <summary>
    /// Gets or sets whether the horizontal dilution of precision has been masked.
    /// </summary>
    public string HDOP { get; set; }

    /// <summary>
    /// Gets or sets whether the number of satellites in use has been masked.
    /// </summary>
    public string Satellites { get; set; }

    /// <summary>
    /// Gets or sets whether the GPS time has been masked.
    /// </summary>
    public string UtcTime { get; set; }

    /// <summary>
    /// Gets or sets whether the GPS date has been masked.
    /// </summary>
    public string UtcDate { get; set; }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    /// <param name="element">The XElement of the ISO XML.</param>
    protected override void ReadAttributes(XElement element)
    {
      // Each attribute is kept as its raw string and never parsed, so a missing attribute gives a
      // property with no value.
      Latitude = element.StringAttribute("A");
      Longitude = element.StringAttribute("B");
      Altitude = element.StringAttribute("C");
      Status = element.StringAttribute("D");
      PDOP = element.StringAttribute("E");
      HDOP = element.StringAttribute("F");
      Satellites = element.StringAttribute("G");
      UtcTime = element.StringAttribute("H");
      UtcDate = element.StringAttribute("I");
    }

    /// <summary>
    /// Reads the ISO XML child elements from the XElement.
    /// </summary>
    /// <param name="element">The XElement of the ISO XML.</param>
    protected override void ReadChildren(XElement element) {}
  }
}
