namespace Brimeto.Ag.FarmModel.TaskData
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Linq;

  /// <summary>
  /// ISO part field element representation.
  /// </summary>
  [IsoXmlElementName("PFD")]
  internal class IsoPartField : IsoIdXmlElement
  {
    /// <summary>
    /// The four child lists start empty rather than null, so the getters and the write loops work
    /// on an element that was never read.
    /// </summary>
    private List<IsoPolygon> _polygons = new List<IsoPolygon>();
    private List<IsoLinestring> _lines = new List<IsoLinestring>();
    private List<IsoPoint> _points = new List<IsoPoint>();
    private List<IsoGuidanceGroup> _guidanceGroups = new List<IsoGuidanceGroup>();

    /// <summary>
    /// Gets the part field code.
    /// </summary>
    public string Code { get; private set; }

    /// <summary>
    /// Gets or sets the area in the base area unit.
    /// </summary>
    public ulong Area { get; set; }

    /// <summary>
    /// Gets or sets the customer ID of the part field element.
    /// </summary>
    public string CustomerId { get; set; }

    /// <summary>
    /// Gets or sets the farm ID of the part field element.
    /// </summary>
    public string FarmId { get; set; }

    /// <summary>
    /// Gets the crop type ID of the part field.
    /// </summary>
    public string CropTypeId { get; private set; }

    /// <summary>
    /// Gets the crop variety ID of the part field.
    /// </summary>
    public string CropVarietyId { get; private set; }

    /// <summary>
    /// Gets the parent ID of the part field element.
    /// </summary>
    public string ParentId { get; private set; }

    /// <summary>
    /// Gets the ISO polygon elements.
    /// </summary>
    public IEnumerable<IsoPolygon> Polygons
    {
      get
      {
        return _polygons;
      }
    }

    /// <summary>
    /// Gets the ISO linestring elements.
    /// </summary>
    public IEnumerable<IsoLinestring> Lines
    {
      get
      {
        return _lines;
      }
    }

    /// <summary>
    /// Gets the ISO point elements.
    /// </summary>
    public IEnumerable<IsoPoint> Points
    {
      get
      {
        return _points;
      }
    }

    /// <summary>
    /// Get the ISO guidance group elements.
    /// </summary>
    public IEnumerable<IsoGuidanceGroup> GuidanceGroups
    {
      get
      {
        return _guidanceGroups;
      }
    }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    protected override void ReadAttributes(XElement element)
    {
      // Attribute letters follow the PFD attribute order of the format; a mismatch here silently
      // shifts every value into the wrong property.
      Id = element.StringAttribute("A");
      Code = element.StringAttribute("B");
      Name = element.StringAttribute("C");
      Area = element.ULongAttribute("D");
      CustomerId = element.StringAttribute("E");
      FarmId = element.StringAttribute("F");
      CropTypeId = element.StringAttribute("G");
      CropVarietyId = element.StringAttribute("H");
      ParentId = element.StringAttribute("I");
    }

    /// <summary>
    /// Reads the ISO XML child elements from the XElement.
    /// </summary>
    protected override void ReadChildren(XElement element)
    {
      // Children are gathered by tag name, so polygons, lines, points and guidance groups are each
      // regrouped together and their interleaved order in the source file is not kept.
      foreach (var poly in element.Elements("PLN"))
      {
        IsoPolygon polygon = TaskDataHelper.IsoRepository.NewPolygon();
        polygon.ReadXml(poly);
        _polygons.Add(polygon);
      }

      foreach (var line in element.Elements("LSG"))
      {
        IsoLinestring linestring = TaskDataHelper.IsoRepository.NewLinestring();
        linestring.ReadXml(line);
        _lines.Add(linestring);
      }

      foreach (var point in element.Elements("PNT"))
      {
        IsoPoint isoPoint = TaskDataHelper.IsoRepository.NewPoint();
        isoPoint.ReadXml(point);
        _points.Add(isoPoint);
      }

      foreach (var group in element.Elements("GGP"))
      {
        IsoGuidanceGroup isoGuidanceGroup = TaskDataHelper.IsoRepository.NewGuidanceGroup();
        isoGuidanceGroup.ReadXml(group);
        _guidanceGroups.Add(isoGuidanceGroup);
      }
    }

    /// <summary>
    /// Writes the attributes.
    /// </summary>
    /// <param name="element">The element to write the attributes to.</param>
    protected override void WriteAttributes(XElement element)
    {
      element.SetAttributeValue("A", Id);
      // Code and name are cut to 32 characters on write, so a longer value read from a file will
      // not round-trip unchanged.
      element.SetAttributeValue("B", Code.Truncate(32));
      element.SetAttributeValue("C", Name.Truncate(32));
      element.SetAttributeValue("D", Area);
      element.SetAttributeValue("E", CustomerId);
      element.SetAttributeValue("F", FarmId);
      element.SetAttributeValue("G", CropTypeId);
      element.SetAttributeValue("H", CropVarietyId);
      element.SetAttributeValue("I", ParentId);
    }

    /// <summary>
    /// Writes the child elements.
    /// </summary>
    /// <param name="element">The element to write the children to.</param>
    protected override void WriteChildren(XElement element)
    {
      // Children are written in a fixed order of polygons, lines, points and then guidance groups,
      // whatever order they were read or added in.
      foreach (var poly in _polygons)
      {
        poly.WriteXml(element);
      }

      foreach (var line in _lines)
      {
        line.WriteXml(element);
      }

      foreach (var point in _points)
      {
        point.WriteXml(element);
      }

      foreach (var group in _guidanceGroups)
      {
        group.WriteXml(element);
      }
    }

    /// <summary>
    /// Removes the boundary polygon from the ISO polygon elements.
    /// </summary>
    internal void ClearBoundary()
    {
      // Every polygon of type Partfield is removed, not just the first, so several boundary
      // polygons are all cleared at once.
      _polygons.RemoveAll(IsBoundaryPolygon);
    }

    private static bool IsBoundaryPolygon(IsoPolygon isoPolygon)
    {
      return isoPolygon.Type == IsoPolygonType.Partfield;
    }

    /// <summary>
    /// Sets the ISO guidance group elements.
    /// </summary>
    /// <param name="groups">The list of ISO guidance groups.</param>
    internal void SetGuidance(List<IsoGuidanceGroup> groups)
    {
      // The list passed in is stored by reference, so later changes the caller makes to it show up
      // in this part field; a null list would make writing fail.
      _guidanceGroups = groups;
    }

    /// <summary>
    /// Adds the ISO polygon element.
    /// </summary>
    /// <param name="polygon">The ISO polygon element.</param>
    internal void AddPolygon(IsoPolygon polygon)
    {
      // Null arguments are ignored here and in the other add methods, so callers can pass the
      // result of a conversion that found nothing.
      if (polygon != null)
      {
        _polygons.Add(polygon);
      }
    }

    /// <summary>
    /// Adds the ISO linestring element.
    /// </summary>
    /// <param name="linestring">The ISO linestring element.</param>
    internal void AddLinestring(IsoLinestring linestring)
    {
      if (linestring != null)
      {
        _lines.Add(linestring);
      }
    }

    /// <summary>
    /// Adds the ISO point element.
    /// </summary>
    /// <param name="point">The ISO point element.</param>
    internal void AddPoint(IsoPoint point)
    {
      if (point != null)
      {
        _points.Add(point);
      }
    }
  }
}
