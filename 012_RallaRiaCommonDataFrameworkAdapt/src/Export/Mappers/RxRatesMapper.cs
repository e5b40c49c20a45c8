/*
 * Wraps a single prescription rate and its product lookup id into an RxRates holding a one-entry
 * RxRate list, with no validation or conversion.
 */
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class RxRatesMapper : IRxRatesRateMapper
    {
        public RxRates Map(double rate, int productLookupId)
        {
            return new RxRates()
            {
                RxRate = new System.Collections.Generic.List<RxRate>()
                {
                 new RxRate()
                 {
                     Rate = rate,
                     RxProductLookupId = productLookupId
                 }
                }
            };
        }
    }
}
