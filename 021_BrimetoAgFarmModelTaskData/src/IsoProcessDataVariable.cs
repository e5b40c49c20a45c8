namespace Brimeto.Ag.FarmModel.TaskData
{
  using System.Collections.Generic;
  using System.Xml.Linq;

  /// <summary>
  /// ISO process data variable element representation.
  /// </summary>
  [IsoXmlElementName("PDV")]
  internal class IsoProcessDataVariable : IsoXmlElement
  {
    /// <summary>
    /// Nested PDV children are read here but not written by WriteAttributes; a PDV read from XML
    /// keeps them in its element, which is saved in place.
    /// </summary>
    private List<IsoProcessDataVariable> _children = new List<IsoProcessDataVariable>();

    /// <summary>
    /// Gets or sets the DDI number.
    /// </summary>
    public ushort DDI { get; set; }

    /// <summary>
    /// Gets or sets the value for the DDI.
    /// </summary>
    public long Value { get; set; }

    /// <summary>
    /// Gets or sets the product ID.
    /// </summary>
    /// <remarks>
    /// It must correspond with the lowest value of the entity PRD element that
    /// is an ancestor of this PDV or only the value 0 (zero) when no ancestor
    /// PRD node is present.
    /// </remarks>
    public string ProductId { get; set; }

    /// <summary>
    /// Gets the device element ID.
    /// </summary>
    /// <remarks>
    /// It must correspond with the lowest value of the entity DET element that
    /// is an ancestor of this PDV or only the value 0 (zero) when a work task
    /// is described.
    /// </remarks>
    public string ElementId { get; private set; }

    /// <summary>
    /// Gets or sets the value presentation ID.
    /// </summary>
    public string ValuePresentationId { get; set; }

    /// <summary>
    /// Gets ISO process data variable children elements.
    /// </summary>
    public IEnumerable<IsoProcessDataVariable> Children
    {
      get
      {
        return _children;
      }
    }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    protected override void ReadAttributes(XElement element)
    {
      // DDIs are read with a dedicated reader and written as four hexadecimal digits, for example
      // 1 becomes "0001".
      DDI = element.DDIAttribute("A");
      Value = element.LongAttribute("B");
      ProductId = element.StringAttribute("C");
      ElementId = element.StringAttribute("D");
      ValuePresentationId = element.StringAttribute("E");
    }

    /// <summary>
    /// Reads the ISO XML child elements from the XElement.
    /// </summary>
    protected override void ReadChildren(XElement element)
    {
      // Only direct PDV children are read here; deeper nesting is handled when each child reads
      // its own children.
      foreach (var poly in element.Elements("PDV"))
      {
        IsoProcessDataVariable pdv = TaskDataHelper.IsoRepository.NewProcessDataVariable();
        pdv.ReadXml(poly);
        _children.Add(pdv);
      }
    }

    /// <summary>
    /// Writes the attributes.
    /// </summary>
    /// <param name="element">The element to write the attributes to.</param>
    protected override void WriteAttributes(XElement element)
    {
      element.SetAttributeValue("A", DDI.ToString("X4"));
      element.SetAttributeValue("B", Value);
      element.SetAttributeValue("C", ProductId);
      element.SetAttributeValue("D", ElementId);
      element.SetAttributeValue("E", ValuePresentationId);
    }
  }
}
