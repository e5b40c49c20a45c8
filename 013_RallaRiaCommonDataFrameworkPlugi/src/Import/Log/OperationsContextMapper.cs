/*
 * Builds the object-model operations context from its protobuf form, reading only the product
 * allocations. Those allocations are passed to the product allocation mapper together with the
 * reference data, working functions and import settings.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System.Collections.Generic;
    using ObjectModel;
    using ObjectModel.Log;
    using ProtoOperationsContext = CardModel.Models.Protobuf.OperationsContext;
    using ProtoReferenceDataContext = CardModel.Models.Protobuf.ReferenceDataContext;

    public class OperationsContextMapper : IOperationsContextMapper
    {
        private readonly IProductAllocationMapper _productAllocationMapper;

        /// <summary>
        /// The parameterless constructor wires in a default ProductAllocationMapper, while the
        /// other constructor lets a different mapper be supplied.
        /// </summary>
        public OperationsContextMapper() : this(new ProductAllocationMapper())
        {
        }


        public OperationsContextMapper(IProductAllocationMapper productAllocationMapper)
        {
            _productAllocationMapper = productAllocationMapper;
        }

        public OperationsContext Map(ProtoOperationsContext operationsContext, ProtoReferenceDataContext referenceDataContext, List<WorkingFunction> workingFunctions, ImportSettings importSettings)
        {
            // A missing proto context maps to null rather than to an empty context, so callers
            // must handle null.
            if (operationsContext == null)
            {
                return null;
            }

            return new OperationsContext
            {
                ProductAllocations = _productAllocationMapper.Map(operationsContext.prod_alloc, referenceDataContext, workingFunctions, importSettings)
            };
        }
    }
}
