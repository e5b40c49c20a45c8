/*
 * Declares the export contract that translates an optional framework MaterialClassification into
 * an ADAPT ProductFormEnum; the nullable parameter accepts no value.
 */
using AgGateway.ADAPT.ApplicationDataModel.Products;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IMaterialClassificationMapper
    {
        ProductFormEnum Map(CDF.MaterialClassification? materialClassification);
    }
}
