/*
 * Converts setup-model operations into card-model operations. Each operation keeps its Id and
 * GroupId, and its operation class goes through DefinedTypeValueConverter. Product use and
 * operation values are delegated to the injected mappers, so changes to those nested shapes belong
 * in ProductUseMapper or OperationValueMapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class OperationMapper : IOperationMapper
    {
        private readonly IProductUseMapper _productUseMapper;
        private readonly IOperationValueMapper _operationValueMapper;

        public OperationMapper()
            : this(new ProductUseMapper(), new OperationValueMapper())
        {
        }

        public OperationMapper(IProductUseMapper productUseMapper, IOperationValueMapper operationValueMapper)
        {
            _productUseMapper = productUseMapper;
            _operationValueMapper = operationValueMapper;
        }

        public List<CardModel.Models.Operation> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Operation> operations)
        {
            if (operations == null)
            {
                return new List<CardModel.Models.Operation>();
            }

            // Select calls the single-item Map, so a null element becomes a null entry and the
            // output keeps the input's count and order.
            return operations.Select(Map).ToList();            
        }

        public CardModel.Models.Operation Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Operation operation)
        {
            if (operation == null)
            {
                return null;
            }

            // With the default OperationValueMapper, a null OperationValues list becomes an empty
            // list instead of null.
            return new CardModel.Models.Operation
                       {
                           Id = operation.Id,
                           GroupId = operation.GroupId,
                           OperationClass = DefinedTypeValueConverter.Convert(operation.OperationClass),
                           ProductUse = _productUseMapper.Map(operation.ProductUse),
                           OperationValues = _operationValueMapper.Map(operation.OperationValues)
                       };
        }
    }
}
