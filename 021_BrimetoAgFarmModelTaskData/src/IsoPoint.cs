namespace Brimeto.Ag.FarmModel.TaskData
{
  using System;
  using System.Xml.Linq;
  using global::Brimeto.Ag.FarmModel.Spatial;

  /// <summary>
  /// ISO point element representation.
  /// </summary>
  [IsoXmlElementName("PNT")]
  internal class IsoPoint : IsoXmlElement
  {
    /// <summary>
    /// Gets or sets the point type.
    /// </summary>
    public IsoPointType Type { get; set; }

    /// <summary>
    /// Gets or sets the point name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the latitude in decimal degrees.
    /// </summary>
    public double Latitude { get; set; }

    /// <summary>
    /// Gets or sets the longitude in decimal degrees.
    /// </summary>
    public double Longitude { get; set; }

    /// <summary>
    ///  Gets or sets the altitude in mm.
    /// </summary>
    public long? Altitude { get; set; }

    /// <summary>
    /// Gets or sets the colour reference.
    /// </summary>
    public byte? Colour { get; set; }

    /// <summary>
    /// Gets or sets the unique ID of the point.
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Gets or sets the horizontal accuracy in meter.
    /// </summary>
    public double? HorizontalAccuracy { get; set; }

    /// <summary>
    /// Gets or sets the vertical accuracy in meter.
    /// </summary>
    public double? VerticalAccuracy { get; set; }

    /// <summary>
    /// Gets or sets the filename of the associated media file.
    /// </summary>
    public string Filename { get; set; }

    /// <summary>
    /// Gets or sets the file length in bytes of the associated media file.
    /// </summary>
    public ulong? FileLength { get; set; }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    protected override void ReadAttributes(XElement element)
    {
      Type = (IsoPointType)element.ShortAttribute("A");
      Name = element.StringAttribute("B");
      Latitude = element.DoubleAttribute("C");
      Longitude = element.DoubleAttribute("D");
      Altitude = element.NullableLongAttribute("E");
      Colour = element.NullableByteAttribute("F");
      Id = element.StringAttribute("G");
      HorizontalAccuracy = element.NullableDoubleAttribute("H");
      VerticalAccuracy = element.NullableDoubleAttribute("I");
      Filename = element.StringAttribute("J");
      FileLength = element.NullableULongAttribute("K");
    }

    /// <summary>
    /// Writes the attributes.
    /// </summary>
    /// <param name="element">The element to write the attributes to.</param>
    protected override void WriteAttributes(XElement element)
    {
      // UNKNOWN is never written; it is stored back as Other, so this write also changes the
      // in-memory Type.
      if (Type == IsoPointType.UNKNOWN)
      {
        Type = IsoPointType.Other;
      }

      // Before version 4 only the types up to Other are kept; any higher type is turned into Other
      // so the older format stays valid.
      if (TaskDataHelper.WriterSettings.IsoVersion < IsoVersionMajorType.Version4 && Type > IsoPointType.Other)
      {
        Type = IsoPointType.Other;
      }

      element.SetAttributeValue("A", (short)Type);
      element.SetAttributeValue("B", Name.Truncate(32));
      element.SetAttributeValue("C", Latitude);
      element.SetAttributeValue("D", Longitude);
      element.SetAttributeValue("E", Altitude);
      element.SetAttributeValue("F", Colour);
      element.SetAttributeValue("G", Id);
      element.SetAttributeValue("H", HorizontalAccuracy);
      element.SetAttributeValue("I", VerticalAccuracy);
      element.SetAttributeValue("J", Filename);
      element.SetAttributeValue("K", FileLength);
    }

    /// <summary>
    /// Converts the given point into a ISO point element.
    /// </summary>
    /// <param name="point">The point instance.</param>
    internal void FromPoint(Spatial.Point point)
    {
      Latitude = point.Latitude;
      Longitude = point.Longitude;

      if (point.Altitude.HasValue)
      {
        // Spatial altitude is in metres and ISO altitude in millimetres, rounded to the nearest
        // millimetre, so 12.3456 m becomes 12346.
        Altitude = (long)Math.Round(point.Altitude.Value * 1000, 0);
      }
      else
      {
        Altitude = null;
      }
    }

    /// <summary>
    /// Converts the point into a <see cref="Brimeto.Ag.FarmModel.Spatial.Point"/> instance.
    /// </summary>
    /// <returns>The <see cref="Brimeto.Ag.FarmModel.Spatial.Point"/> instance.</returns>
    internal global::Brimeto.Ag.FarmModel.Spatial.Point ToPoint()
    {
      // An invalid point yields null rather than a point, so callers have to check the result.
      global::Brimeto.Ag.FarmModel.Spatial.Point point = null;

      if (IsValid())
      {
        point = new global::Brimeto.Ag.FarmModel.Spatial.Point();
        point.Latitude = Latitude;
        point.Longitude = Longitude;

        if (Altitude.HasValue)
        {
          // Millimetres are turned back into metres, so 12346 becomes 12.346; a missing altitude
          // leaves the spatial altitude unset.
          point.Altitude = Altitude / 1000.0;
        }
      }

      return point;
    }

    /// <summary>
    /// Checks if the point is a valid one.
    /// </summary>
    /// <returns>True, if the point if valid, else false otherwise.</returns>
    internal bool IsValid()
    {
      // NaN coordinates, the exact position 0,0, and values outside ±90 latitude or ±180 longitude
      // all count as invalid.
      if (Double.IsNaN(Latitude) || Double.IsNaN(Longitude))
      {
        return false;
      }

      if (Latitude == 0d && Longitude == 0d)
      {
        return false;
      }

      if (Math.Abs(Latitude) > 90d)
      {
        return false;
      }

      if (Math.Abs(Longitude) > 180d)
      {
        return false;
      }

      return true;
    }
  }
}
