namespace Brimeto.Ag.FarmModel.TaskData
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Linq;

  /// <summary>
  /// ISO product element representation.
  /// </summary>
  [IsoXmlElementName("PDT")]
  internal class IsoProduct : IsoIdXmlElement
  {
    private IList<IsoProductRelation> _productRelations = new List<IsoProductRelation>();

    /// <summary>
    /// Gets or sets the product group ID.
    /// </summary>
    public string ProductGroupId { get; set; }

    /// <summary>
    /// Gets or sets the value presentation ID.
    /// </summary>
    public string ValuePresentationId { get; set; }

    /// <summary>
    /// Gets or sets the quantity DDI number.
    /// </summary>
    public ushort? QuantityDDI { get; set; }

    /// <summary>
    /// Gets or sets the product type.
    /// </summary>
    public IsoProductType Type { get; set; }

    /// <summary>
    /// Gets or sets the mixture recipe quantity value.
    /// </summary>
    public long? MixtureRecipeQuantity { get; set; }

    /// <summary>
    /// Gets or sets the density of product mass per product volume value.
    /// </summary>
    /// <remarks>
    /// The unit is kg/m³ multiplied by 10^6
    /// </remarks>
    public long? DensityMassPerVolume { get; set; }

    /// <summary>
    /// Gets or sets the density of product mass per product count value.
    /// </summary>
    /// <remarks>
    /// The unit is kg/(count) multiplied by 10^6
    /// </remarks>
    public long? DensityMassPerCount { get; set; }

    /// <summary>
    /// Gets or sets the density of product volume per product count value.
    /// </summary>
    /// <remarks>
    /// The unit is litre/(count) multiplied by 10^6
    /// </remarks>
    public long? DensityVolumePerCount { get; set; }

    /// <summary>
    /// Gets the product relations.
    /// </summary>
    /// <remarks>
    /// A product relation describes the relation between products, e.g. from a product mixture to its ingredients.
    /// </remarks>
    public IEnumerable<IsoProductRelation> ProductRelations
    {
      get
      {
        return _productRelations;
      }
    }

    /// <summary>
    /// Reads the ISO XML attributes from the XElement.
    /// </summary>
    protected override void ReadAttributes(XElement element)
    {
      Id = element.StringAttribute("A");
      Name = element.StringAttribute("B");
      ProductGroupId = element.StringAttribute("C");
      ValuePresentationId = element.StringAttribute("D");
      QuantityDDI = element.NullableDDIAttribute("E");
      // Attributes F to J are only present in version 4 files; in older files they read as
      // missing.
      Type = (IsoProductType)element.ShortAttribute("F"); // ISO4 only
      MixtureRecipeQuantity = element.NullableLongAttribute("G"); // ISO4 only
      DensityMassPerVolume = element.NullableLongAttribute("H"); // ISO4 only
      DensityMassPerCount = element.NullableLongAttribute("I"); // ISO4 only
      DensityVolumePerCount = element.NullableLongAttribute("J"); // ISO4 only
    }

    /// <summary>
    /// Reads the ISO XML child elements from the XElement.
    /// </summary>
    protected override void ReadChildren(XElement element)
    {
      foreach (var relation in element.Elements("PRN")) // ISO4 only
      {
        IsoProductRelation isoProductRelation = TaskDataHelper.IsoRepository.NewProductRelation();
        isoProductRelation.ReadXml(relation);
        _productRelations.Add(isoProductRelation);
      }
    }

    /// <summary>
    /// Writes the attributes.
    /// </summary>
    /// <param name="element">The element to write the attributes to.</param>
    protected override void WriteAttributes(XElement element)
    {
      element.SetAttributeValue("A", Id);
      element.SetAttributeValue("B", Name.Truncate(32));
      element.SetAttributeValue("C", ProductGroupId);
      element.SetAttributeValue("D", ValuePresentationId);

      // The quantity DDI is written only when set, as four hexadecimal digits.
      if (QuantityDDI.HasValue)
      {
        element.SetAttributeValue("E", QuantityDDI.Value.ToString("X4"));
      }

      // Product type, recipe, densities and relations are written only for version 4 so older
      // files stay valid, so these values are lost when writing an older version.
      if (TaskDataHelper.IsoRepository.VersionMajor == IsoVersionMajorType.Version4)
      {
        // An unspecified type becomes Single on a version 4 write, which also changes the
        // in-memory Type.
        if (Type == IsoProductType.UNKNOWN)
        {
          Type = IsoProductType.Single;
        }

        element.SetAttributeValue("F", (short)Type);
        element.SetAttributeValue("G", MixtureRecipeQuantity);
        element.SetAttributeValue("H", DensityMassPerVolume);
        element.SetAttributeValue("I", DensityMassPerCount);
        element.SetAttributeValue("J", DensityVolumePerCount);
      }
    }

    /// <summary>
    /// Writes the child elements.
    /// </summary>
    /// <param name="element">The element to write the children to.</param>
    protected override void WriteChildren(XElement element)
    {
      if (TaskDataHelper.IsoRepository.VersionMajor == IsoVersionMajorType.Version4)
      {
        foreach (var relation in _productRelations)
        {
          relation.WriteXml(element);
        }
      }
    }

    /// <summary>
    /// Return whether the ISO product is a valid mixture product.
    /// </summary>
    /// <remarks>
    /// Valid mix products have at least one ingredient and are marked as mixture products.
    /// </remarks>
    public bool IsValidMix()
    {
      // A product counts as a mix only if its type is Mixture or TemporaryMixture and it has at
      // least one relation.
      return (Type == IsoProductType.Mixture || Type == IsoProductType.TemporaryMixture) && _productRelations.Count > 0;
    }

    /// <summary>
    /// Adds the ISO product relation to the product.
    /// </summary>
    /// <param name="isoProductRelation">The ISO product relation.</param>
    /// <remarks>
    /// Duplicates with the same product ID are ignored.
    /// </remarks>
    public void AddProductRelation(IsoProductRelation isoProductRelation)
    {
      // Products are matched by ProductId, so a second relation to the same product is dropped
      // without notice; a null argument throws.
      if (!_productRelations.Any(o => o.ProductId == isoProductRelation.ProductId))
      {
        _productRelations.Add(isoProductRelation);
      }
    }
  }
}
