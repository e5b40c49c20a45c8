/*
 * Turns each logged operation into a product allocation that joins its products, crop, working
 * function and equipment data uses. Products come from the operation's own product id. Without
 * one, they come from catalog products tagged with the operation's working-function id. The crop
 * is resolved from a crop variety among those products. The working function mapper receives the
 * products and the start date, and the allocation reuses its working data and spatial rows.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using CropVariety = AgGateway.ADAPT.ApplicationDataModel.Products.CropVariety;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductAllocationMapper : IProductAllocationMapper
    {
        private readonly IWorkingFunctionMapper _workingFunctionMapper;
        private readonly IProductsMapper _productsMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        public ProductAllocationMapper()
            : this(new WorkingFunctionMapper(), new ProductsMapper(), new OutOfBoxDataConverter())
        {
        }

        public ProductAllocationMapper(
            IWorkingFunctionMapper workingFunctionMapper,
            IProductsMapper productsMapper,
            IOutOfBoxDataConverter outOfBoxDataConverter
            )
        {
            _workingFunctionMapper = workingFunctionMapper;
            _productsMapper = productsMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public IEnumerable<ProductAllocation> Map(Catalog catalog, Documents documents, IEnumerable<OperationData> operations, System.DateTime startDate)
        {
            // ToList maps every operation at once, in input order.
            return operations.Select(operation => Map(catalog, documents, operation, startDate)).ToList();
        }

        private ProductAllocation Map(Catalog catalog, Documents documents, OperationData operationData, System.DateTime startDate)
        {
            Products products = null;
            Crop crop = null;
            if (operationData.ProductId.HasValue)
            {
                // SingleOrDefault gives null when no product has this reference id and throws when
                // more than one does. A product that is not a CropVariety gives no crop.
                var agProduct = catalog.Products.SingleOrDefault(x => x.Id.ReferenceId == operationData.ProductId);
                products = _productsMapper.Map(catalog, agProduct);
                crop = GetCrop(catalog, agProduct as CropVariety);
            }
            else
            {
                // Matches products whose WorkingFunctionId context item equals the operation's
                // long id as a string. The query is deferred, so it runs again each time it is
                // enumerated, including in the crop lookup below.
                var productCollection = catalog.Products.Where(x =>
                    x.ContextItems.Any(y =>
                        y.Code == ContextItemCodes.WorkingFunctionId &&
                        y.Value == operationData.Id.FindRallaRiaLongId().ToString()));
                products = _productsMapper.Map(catalog, productCollection);
                crop = GetCrop(catalog, productCollection.FirstOrDefault(x => x is CropVariety) as CropVariety);
            }

            var workingFunction = _workingFunctionMapper.Map(catalog, documents, operationData, startDate, products);

            // StreamView is set with a nested initializer. This assigns the spatial rows into the
            // instance ProductAllocation already holds instead of replacing that instance.
            return new ProductAllocation
            {
                EquipmentDataUses = SetOpDataUses(workingFunction),
                WorkingFunction = workingFunction,
                Products = products,
                Crop = crop,
                StreamView = { SpatialRows = workingFunction.StreamView.SpatialRows }
            };
        }

        private Crop GetCrop(Catalog catalog, CropVariety cropVariety)
        {
            if (cropVariety == null)
            {
                return null;
            }

            var cropId = cropVariety != null ? cropVariety.CropId : 0;
            // Looks up the crop by the variety's CropId. SingleOrDefault passes null to the
            // converter when no crop matches.
            var agCrop = catalog.Crops.SingleOrDefault(x => x.Id.ReferenceId == cropId);
            return _outOfBoxDataConverter.ConvertCrop(agCrop);
        }

        private static IEnumerable<OpEquipmentDataUse> SetOpDataUses(WorkingFunction workingFunction)
        {
            if (workingFunction.WorkingData == null)
            {
                return null;
            }

            // Each working data entry becomes one equipment data use carrying its own working
            // elements. The Select is lazy, so it is evaluated only when the result is enumerated.
            return workingFunction.WorkingData.Select(workingData => new OpEquipmentDataUse
            {
                WorkingData = workingData,
                WorkingElements = workingData.WorkingElements
            });
        }
    }
}
