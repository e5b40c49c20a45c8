// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// The category of a product.
    /// </summary>
    public enum CategoryEnum
    {
        Unknown,
        None,
        Additive,
        Carrier,
        Fungicide,
        GrowthRegulator,
        Herbicide,
        Insecticide,
        Manure,
        NitrogenStabilizer,
        Seed
    }
}
