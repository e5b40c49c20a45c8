// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.MITEVEX
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;

    /// <summary>
    /// One data set: its catalog, documents and reference layers.
    /// </summary>
    public class ApplicationDataModel
    {
        public Catalog Catalog { get; set; } = new Catalog();

        public Documents Documents { get; set; } = new Documents();

        public IEnumerable<ReferenceLayer> ReferenceLayers { get; set; } = new List<ReferenceLayer>();
    }
}
