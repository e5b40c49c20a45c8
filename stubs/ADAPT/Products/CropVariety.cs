// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// A variety of a crop.
    /// </summary>
    public class CropVariety : Product
    {
        public int CropId { get; set; }

        public bool GeneticallyEnhanced { get; set; }
    }
}
