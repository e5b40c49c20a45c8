/*
 * Declares the export contract that builds ADAPT RxRates from one rate value and a product lookup
 * id.
 */
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IRxRatesRateMapper
    {
        RxRates Map(double rate, int productLookupId);
    }
}
