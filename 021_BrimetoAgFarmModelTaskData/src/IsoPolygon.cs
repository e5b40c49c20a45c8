namespace Brimeto.Ag.FarmModel.TaskData
{
  using System.Collections.Generic;
  using System.Xml.Linq;
  using global::Brimeto.Ag.FarmModel.Spatial;

  /// <summary>
  /// ISO polygon element representation.
  /// </summary>
  [IsoXmlElementName("PLN")]
  internal class IsoPolygon : IsoXmlElement
  {
    /// <summary>
    /// Each linestring is either an exterior ring or a hole, set by its Type.
    /// </summary>
    private List<IsoLinestring> _linestrings = new List<IsoLinestring>();

    /// <summary>
    /// Gets or sets the type of the polygon element.
    /// </summary>
    public IsoPolygonType Type { get; set; }

    /// <summary>
    /// Gets or sets the name of the polygon element.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the area in the base area unit.
    /// </summary>
    public ulong? Area { get; set; }

    /// <summary>
    /// Gets the colour reference of the polygon element.
    /// </summary>
    public byte? Colour { get; private set; }

    /// <summary>
    /// Gets the ISO linestring elements defining the polygon.
    /// </summary>
    public IEnumerable<IsoLinestring> Linestrings
    {
      get
      {
        return _linestrings;
      }
    }

    /// <summary>
    /// Gets or sets the unique ID of the polygon element.
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    protected override void ReadAttributes(XElement element)
    {
      Type = (IsoPolygonType)element.ShortAttribute("A");
      Name = element.StringAttribute("B");
      Area = element.NullableULongAttribute("C");
      Colour = element.NullableByteAttribute("D");
      Id = element.StringAttribute("E");
    }

    /// <summary>
    /// Reads the ISO XML child elements from the XElement.
    /// </summary>
    protected override void ReadChildren(XElement element)
    {
      foreach (var line in element.Elements("LSG"))
      {
        IsoLinestring linestring = TaskDataHelper.IsoRepository.NewLinestring();
        linestring.ReadXml(line);
        _linestrings.Add(linestring);
      }
    }

    /// <summary>
    /// Write the attributes.
    /// </summary>
    /// <param name="element">The element to write the attributes to.</param>
    protected override void WriteAttributes(XElement element)
    {
      // UNKNOWN is written as Other, and types above Other fall back to Other below version 4;
      // both change the in-memory Type as well.
      if (Type == IsoPolygonType.UNKNOWN)
      {
        Type = IsoPolygonType.Other;
      }

      if (TaskDataHelper.WriterSettings.IsoVersion < IsoVersionMajorType.Version4 && Type > IsoPolygonType.Other)
      {
        Type = IsoPolygonType.Other;
      }

      element.SetAttributeValue("A", (short)Type);
      element.SetAttributeValue("B", Name.Truncate(32));
      element.SetAttributeValue("C", Area);
      element.SetAttributeValue("D", Colour);
      element.SetAttributeValue("E", Id);
    }

    /// <summary>
    /// Write the children.
    /// </summary>
    /// <param name="element">The element to write the children to.</param>
    protected override void WriteChildren(XElement element)
    {
      foreach (var line in _linestrings)
      {
        line.WriteXml(element);
      }
    }

    /// <summary>
    /// Convert the given polygon into a ISO polygon element.
    /// </summary>
    /// <param name="polygon">The polygon instance.</param>
    public void FromPolygon(Spatial.Polygon polygon)
    {
      // Existing rings are dropped first, so a second call replaces the geometry rather than
      // adding to it.
      _linestrings.Clear();

      // The first ring of the spatial polygon becomes the exterior and every later ring an
      // interior hole.
      bool isExterior = true;
      foreach (Spatial.Line line in polygon)
      {
        IsoLinestring isoLinestring = TaskDataHelper.IsoRepository.NewLinestring();
        isoLinestring.FromLine(line);
        isoLinestring.Type = isExterior ? IsoLinestringType.PolygonExterior : IsoLinestringType.PolygonInterior;

        // Validate linestring, close it and remove redundant points
        isoLinestring.Validate();

        _linestrings.Add(isoLinestring);
        isExterior = false;
      }
    }

    /// <summary>
    /// Converts the iso polygon into a real polygon type.
    /// </summary>
    /// <param name="isExclusive">Convert the polygon into a exclusive area or into a inclusive.</param>
    /// <returns>The new geometry instance.</returns>
    public IGeometry ToPolygon(out bool isExclusive)
    {
      IGeometry geometry = null;
      isExclusive = false;

      List<Line> posPolygon = new List<Line>();
      List<Line> negPolygon = new List<Line>();

      foreach (var linestring in _linestrings)
      {
        // Every type other than PolygonInterior is treated as an exterior ring; rings that ToCycle
        // turns into null are skipped.
        if (linestring.Type == IsoLinestringType.PolygonInterior)
        {
          var cycle = linestring.ToCycle();
          if (cycle != null)
          {
            negPolygon.Add(cycle);
          }
        }
        else
        {
          var cycle = linestring.ToCycle();
          if (cycle != null)
          {
            posPolygon.Add(cycle);
          }
        }
      }

      // With one exterior ring, every interior ring becomes a hole of that polygon with no
      // containment check.
      if (posPolygon.Count == 1)
      {
        Polygon polygon = new Polygon();
        polygon.Add(posPolygon[0]);
        foreach (var hole in negPolygon)
        {
          polygon.Add(hole);
        }

        geometry = polygon;
      }
      else if (posPolygon.Count > 1)
      {
        MultiPolygon multiPolygon = new MultiPolygon();
        foreach (var items in posPolygon)
        {
          Polygon polygon = new Polygon();
          polygon.Add(items);
          multiPolygon.Add(polygon);
        }

        // With several exterior rings, each hole goes to the first polygon containing its first
        // vertex; a hole inside none of them is dropped.
        foreach (var hole in negPolygon)
        {
          foreach (var polygon in multiPolygon)
          {
            if (polygon.ContainsPoint(hole[0]))
            {
              polygon.Add(hole);
              break;
            }
          }
        }

        geometry = multiPolygon;
      }
      else if (negPolygon.Count == 1)
      {
        Polygon polygon = new Polygon();
        polygon.Add(negPolygon[0]);
        geometry = polygon;
        isExclusive = true;
      }
      else if (negPolygon.Count > 1)
      {
        MultiPolygon multiPolygon = new MultiPolygon();
        foreach (var items in negPolygon)
        {
          Polygon polygon = new Polygon();
          polygon.Add(items);
          multiPolygon.Add(polygon);
        }

        geometry = multiPolygon;
        isExclusive = true;
      }

      // The result is null when no ring could be turned into a cycle.
      return geometry;
    }
  }
}
