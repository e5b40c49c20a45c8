/*
 * Wraps the product allocations of one logged-data record in an operations context. The earliest
 * planting timestamp is passed to the allocation mapper as the start date.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    ///     Translates ADAPT logged data into the RallaRia.CommonDataFramework.ObjectModel
    /// </summary>
    public class OperationContextMapper : IOperationContextMapper
    {
        private readonly IProductAllocationMapper _productAllocationMapper;

        public OperationContextMapper()
            : this(new ProductAllocationMapper())
        {
        }

        public OperationContextMapper(IProductAllocationMapper productAllocationMapper)
        {
            _productAllocationMapper = productAllocationMapper;
        }

        /// <summary>
        ///     Translates ADAPT logged data into an operations context holding the product allocations.
        /// </summary>
        public OperationsContext Map(Catalog catalog, Documents documents, LoggedData loggedData)
        {
            // Stays at the default DateTime value when no time scope is marked PLANTED.
            var plantingDate = new DateTime();
            if (loggedData.TimeScopes.Any(x => x.DateContext == DateContextEnum.PLANTED))
            {
                // Takes the earliest TimeStamp1 among the PLANTED scopes. A scope without
                // TimeStamp1 counts as the default DateTime, which then becomes the minimum.
                plantingDate = loggedData.TimeScopes.Where(x => x.DateContext == DateContextEnum.PLANTED).Select(x => x.TimeStamp1 ?? new DateTime()).Min();
            }

            // Each OperationData in the logged data becomes one product allocation.
            var operationsContext = new OperationsContext
                {
                    ProductAllocations = _productAllocationMapper.Map(catalog, documents, loggedData.OperationData, plantingDate),
                };

            return operationsContext;
        }
    }
}
