namespace Brimeto.Ag.FarmModel.TaskData
{
  using System.Xml.Linq;

  /// <summary>
  /// ISO product group element representation.
  /// </summary>
  [IsoXmlElementName("PGP")]
  internal class IsoProductGroup : IsoIdXmlElement
  {
    /// <summary>
    /// Gets or sets the product group type.
    /// </summary>
    public IsoProductGroupType ProductGroupType { get; set; }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    protected override void ReadAttributes(XElement element)
    {
      Id = element.StringAttribute("A");
      Name = element.StringAttribute("B");
      // A missing type attribute reads as the default value.
      ProductGroupType = (IsoProductGroupType)element.ShortAttribute("C");
    }

    /// <summary>
    /// Write the attributes.
    /// </summary>
    /// <param name="element">the XML element to write.</param>
    protected override void WriteAttributes(XElement element)
    {
      element.SetAttributeValue("A", Id);
      element.SetAttributeValue("B", Name.Truncate(32));

      // The group type is written only for version 4 and only when it is not the default value, so
      // a default type is left out.
      if (TaskDataHelper.RepositoryVersion == IsoVersionMajorType.Version4 && ProductGroupType != default(IsoProductGroupType))
      {
        element.SetAttributeValue("C", (short)ProductGroupType);
      }
    }
  }
}
