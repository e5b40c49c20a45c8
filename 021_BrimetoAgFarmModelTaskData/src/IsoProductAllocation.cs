namespace Brimeto.Ag.FarmModel.TaskData
{
  using System.Xml.Linq;

  /// <summary>
  /// ISO product allocation (PAN) element representation.
  /// </summary>
  [IsoXmlElementName("PAN")]
  internal class IsoProductAllocation : IsoXmlElement
  {
    /// <summary>
    /// Gets the product ID.
    /// </summary>
    public string ProductId { get; private set; }

    /// <summary>
    /// Gets the quantity DDI.
    /// </summary>
    public ushort? QuantityDDI { get; private set; }

    /// <summary>
    /// Gets the quantity value.
    /// </summary>
    public long? QuantityValue { get; private set; }

    /// <summary>
    /// Gets the transfer mode.
    /// </summary>
    public IsoTransferModeType TransferMode { get; private set; }

    /// <summary>
    /// Gets the device element ID.
    /// </summary>
    /// <remarks>
    /// It must correspond with the lowest value of the entity DET element that is an
    /// ancestor of this PRD.
    /// This can only be value 0 (zero) when there is no ancestor DET node
    /// as a grouped product is described.
    /// </remarks>
    public string ElementId { get; private set; }

    /// <summary>
    /// Gets the value presentation ID.
    /// </summary>
    public string ValuePresentationId { get; private set; }

    /// <summary>
    /// Gets the ISO allocation stamp.
    /// </summary>
    public IsoAllocationStamp Allocation { get; private set; }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    protected override void ReadAttributes(XElement element)
    {
      // This element is only read; there is no write code for it.
      ProductId = element.StringAttribute("A");
      QuantityDDI = element.NullableDDIAttribute("B");
      QuantityValue = element.NullableLongAttribute("C");
      TransferMode = (IsoTransferModeType)element.ShortAttribute("D");
      ElementId = element.StringAttribute("E");
      ValuePresentationId = element.StringAttribute("F");
    }

    /// <summary>
    /// Reads the ISO XML child elements from the XElement.
    /// </summary>
    protected override void ReadChildren(XElement element)
    {
      // Only the first ASP child is read; Allocation stays null when there is none.
      XElement aspElem = element.Element("ASP");
      if (aspElem != null)
      {
        IsoAllocationStamp isoAllocationStamp = TaskDataHelper.IsoRepository.NewAllocationStamp();
        isoAllocationStamp.ReadXml(aspElem);
        Allocation = isoAllocationStamp;
      }
    }
  }
}
