/*
 * Builds the operation data entries for one session by walking its product allocations in order.
 * For each allocation it maps the products into the catalog and picks one of two shapes. One entry
 * covers every product when the working data carries a product index, and one entry per product is
 * made otherwise. It attaches the equipment configuration id, the device element uses grouped by
 * depth and a delegate that returns the spatial records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Every field holds a sub-mapper or converter set once by a constructor and then only read.
    /// </summary>
    public class OperationDataMapper : IOperationDataMapper
    {
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly IFertilizerProductMapper _fertilizerProductMapper;
        private readonly IProductMixMapper _productMixMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IOperationTypeConverter _operationTypeConverter;
        private readonly ISpatialRecordMapper _spatialRecordMapper;
        private readonly IDeviceElementUseMapper _deviceElementUseMapper;
        private readonly IEquipmentConfigurationMapper _equipmentConfigurationMapper;

        /// <summary>
        /// Wires in the default implementation of every collaborator. The other constructor accepts
        /// each one for substitution.
        /// </summary>
        public OperationDataMapper() : this(new CropProtectionProductMapper(), new FertilizerProductMapper(), new ProductMixMapper(), new CropVarietyMapper(), new UniqueIdMapper(), new DeviceElementUseMapper(), new OperationTypeConverter(), new SpatialRecordMapper(), new EquipmentConfigurationMapper())
        {
        }

        public OperationDataMapper(ICropProtectionProductMapper cropProtectionProductMapper, IFertilizerProductMapper fertilizerProductMapper, IProductMixMapper productMixMapper, ICropVarietyMapper cropVarietyMapper, IUniqueIdMapper uniqueIdMapper, IDeviceElementUseMapper deviceElementUseMapper, IOperationTypeConverter operationTypeConverter, ISpatialRecordMapper spatialRecordMapper, IEquipmentConfigurationMapper equipmentConfigurationMapper)
        {
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _fertilizerProductMapper = fertilizerProductMapper;
            _productMixMapper = productMixMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _deviceElementUseMapper = deviceElementUseMapper;
            _operationTypeConverter = operationTypeConverter;
            _spatialRecordMapper = spatialRecordMapper;
            _equipmentConfigurationMapper = equipmentConfigurationMapper;
        }

        /// <summary>
        /// This is an iterator, so no allocation is mapped and nothing is written to the catalog
        /// until the caller enumerates the result. Each enumeration repeats the whole mapping.
        /// </summary>
        public IEnumerable<OperationData> Map(Catalog catalog, Documents documents, SessionContext sessionContext, int loggedDataReferenceId, DateTime startTime)
        {
            //produce a separate OperationData for each product, and another one for timelogs with no product.
            foreach (var productAllocation in sessionContext.OperationsContext.ProductAllocations)
            {
                var products = MapProducts(catalog, productAllocation);
                // Frames are null when the session has no equipment model. They are passed on
                // unchanged.
                var frames = sessionContext.EquipmentModel?.Frames;
                // A null or empty product list falls through to the else branch, which still
                // yields one product-less entry for this allocation.
                if (products != null && products.Any())
                {
                    // A working data represented as a product index means one operation records
                    // several products. Every product is then tagged with the working function id
                    // and shares a single entry.
                    if (productAllocation.WorkingFunction?.WorkingData != null && productAllocation.WorkingFunction.WorkingData.Any(x => x.Representation == RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrProductIndex)) //operation can be for multiple products
                    {
                        foreach (var p in products)
                        {
                            p.ContextItems.Add(MakeContextItem(productAllocation.WorkingFunction.Id));
                        }
                        yield return Map(catalog, sessionContext.Id, productAllocation, products, startTime, frames);
                    }
                    else //operation is for single product
                    {
                        // For example, two fertilizers under an allocation without a product index
                        // give two entries, one for each product.
                        foreach (var p in products)
                        {
                            yield return Map(catalog, sessionContext.Id, productAllocation, p, startTime, frames);
                        }
                    }
                }
                else
                {
                    yield return Map(catalog, sessionContext.Id, productAllocation, (List<Product>)null, startTime, frames);
                }
            }
        }

        /// <summary>
        /// Runs the product and equipment configuration mapping for every allocation and discards
        /// the results. It is called only for whatever those calls do to the catalog.
        /// </summary>
        public void MapSetupDataToCatalog(Catalog catalog, SessionContext session)
        {
            foreach (var productAllocation in session.OperationsContext.ProductAllocations)
            {
                MapProducts(catalog, productAllocation);
                GetEquipmentConfigurationIds(productAllocation, catalog, session.Id);
            }
        }

        /// <summary>
        /// Single-product form. It sets ProductId and passes the product to the device element use
        /// mapping both as a one-item list and on its own.
        /// </summary>
        private OperationData Map(Catalog catalog, Guid sessionContextId, ProductAllocation productAllocation, Product product, DateTime startTime, IEnumerable<Frame> frames)
        {
            var operationData = new OperationData
            {
                OperationType = FindAndMapOperationType(productAllocation),
                ProductId = GetProductId(product),
                EquipmentConfigurationIds = GetEquipmentConfigurationIds(productAllocation, catalog, sessionContextId)
            };

            // This call must come before the unique id is added, because it reads
            // operationData.Id.ReferenceId to link the device element uses.
            CreateDeviceElementUsesAndSpatialRecordDelegates(productAllocation, startTime, operationData, frames, catalog, new List<Product> {product}, product);
            
            if (productAllocation.WorkingFunction != null)
            {
                // The working function id becomes a unique id on the entry. Allocations without a
                // working function get none.
                operationData.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(productAllocation.WorkingFunction.Id));
            }

            return operationData;
        }

        /// <summary>
        /// Multi-product form. It leaves ProductId unset and passes no single product, so device
        /// element uses are mapped without one. The list may be null for the product-less case.
        /// </summary>
        private OperationData Map(Catalog catalog, Guid sessionContextId, ProductAllocation productAllocation, List<Product> products, DateTime startTime, IEnumerable<Frame> frames)
        {
            var operationData = new OperationData
            {
                OperationType = FindAndMapOperationType(productAllocation),
                EquipmentConfigurationIds = GetEquipmentConfigurationIds(productAllocation, catalog, sessionContextId)
            };

            CreateDeviceElementUsesAndSpatialRecordDelegates(productAllocation, startTime, operationData, frames, catalog, products);
            
            if (productAllocation.WorkingFunction != null)
            {
                operationData.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(productAllocation.WorkingFunction.Id));
            }

            return operationData;
        }

        /// <summary>
        /// Builds the context item that records the working function id as a string on each product
        /// of a multi-product operation.
        /// </summary>
        private ContextItem MakeContextItem(long referenceId)
        {
            return new ContextItem
            {
                Code = ContextItemCodes.WorkingFunctionId,
                Value = referenceId.ToString()
            };
        }

        /// <summary>
        /// Returns either an empty list or a list holding exactly one id. The list is empty when
        /// the allocation, its working function or the mapped equipment configuration is null.
        /// </summary>
        private List<int> GetEquipmentConfigurationIds(ProductAllocation productAllocation, Catalog catalog, Guid sessionContextId)
        {
            if (productAllocation == null || productAllocation.WorkingFunction == null)
            {
                return new List<int>();
            }

            var workingSetup = productAllocation.WorkingFunction.Frame; 
            // Maps only the working function's frame and passes null as the second frame.
            var equipmentConfiguration = _equipmentConfigurationMapper.Map(workingSetup, (Frame)null, sessionContextId, catalog);

            if (equipmentConfiguration == null)
            {
                return new List<int>();
            }

            var referenceId = equipmentConfiguration.Id.ReferenceId;
            return new List<int> { referenceId };
        }

        /// <summary>
        /// Returns null when the allocation has no products, and otherwise a list that may be
        /// empty. Items are gathered in a fixed order of crop protection, fertilizer, mix and then
        /// crop variety. So two chemicals and one variety give a three-item list with the chemicals
        /// first.
        /// </summary>
        private List<Product> MapProducts(Catalog catalog, ProductAllocation productAllocation)
        {
            var adaptProducts = new List<Product>();

            //products
            if (productAllocation.Products == null)
            {
                //this case happens a lot, don't need to log or anything
                return null;
            }

            var cropProtectionProducts = _cropProtectionProductMapper.Map(catalog, productAllocation.Products.Chemicals);
            var fertilizerProducts = _fertilizerProductMapper.Map(catalog, productAllocation.Products.Fertilizers);
            var productMixes = _productMixMapper.Map(catalog, productAllocation.Products.ProductMixes);
            var cropVarieties = _cropVarietyMapper.Map(catalog, productAllocation.Products.CropVarieties);

            // Each sub-mapper result can be null, so it is checked before being added.
            if (cropProtectionProducts != null && cropProtectionProducts.Any())
            {
                adaptProducts.AddRange(cropProtectionProducts);
            }

            if (fertilizerProducts != null && fertilizerProducts.Any())
            {
                adaptProducts.AddRange(fertilizerProducts);
            }

            if (productMixes != null && productMixes.Any())
            {
                adaptProducts.AddRange(productMixes);
            }

            if (cropVarieties != null && cropVarieties.Any())
            {
                adaptProducts.AddRange(cropVarieties);
            }

            return adaptProducts;
        }

        private OperationTypeEnum FindAndMapOperationType(ProductAllocation productAllocation)
        {
            // Falls back to Unknown when there is no working function to convert.
            return productAllocation.WorkingFunction != null ? _operationTypeConverter.Convert(productAllocation.WorkingFunction.WorkingFunctionType) : OperationTypeEnum.Unknown;
        }

        private static int? GetProductId(Product product)
        {
            // A null product, as in the multi-product and product-less cases, gives a null
            // ProductId.
            return product?.Id.ReferenceId;
        }

        /// <summary>
        /// Fills in the device element uses, MaxDepth and the spatial record delegate on the entry
        /// passed in. The optional single product is passed on to the device element use mapper.
        /// </summary>
        private void CreateDeviceElementUsesAndSpatialRecordDelegates(ProductAllocation productAllocation, DateTime startTime, OperationData operationData, IEnumerable<Frame> frames, Catalog catalog, List<Product> products, Product product = null)
        {
            var deviceElementUses = GetDeviceElementUses(productAllocation.WorkingFunction, operationData.Id.ReferenceId, frames, catalog, product).ToList();
            // Set first so that GetSpatialRecords returns an empty list, never null, even when the
            // method exits early below.
            operationData.GetSpatialRecords = () => new List<SpatialRecord>();

            if (!deviceElementUses.Any())
            {
                return;
            }
            
            // Filters the captured flat list by depth on each call. For uses at depths 0, 1 and 1,
            // MaxDepth is 1 and GetDeviceElementUses(1) returns two uses.
            operationData.GetDeviceElementUses = i => deviceElementUses.Where(x => x.Depth == i);
            var maxDepth = deviceElementUses.Max(x => x.Depth);
            operationData.MaxDepth = maxDepth;

            var deviceElementWorkingDatas = deviceElementUses.SelectMany(x => x.GetWorkingDatas());
            
            // Spatial records are built only when the allocation has a stream view. Otherwise the
            // empty-list delegate stays in place.
            if (productAllocation.StreamView != null)
            {
                // The records are mapped once here and the same result is returned by every call
                // to the delegate.
                var spatialRecords = _spatialRecordMapper.Map(productAllocation.StreamView.SpatialRows, startTime, deviceElementWorkingDatas, products);
                operationData.GetSpatialRecords = () => spatialRecords;
            }
        }

        private IEnumerable<DeviceElementUse> GetDeviceElementUses(WorkingFunction workingFunction, int operationDataReference, IEnumerable<Frame> frames, Catalog catalog, Product product = null)
        {
            var deviceElementUsesByDepth = _deviceElementUseMapper.MapAllDeviceElementUsesByDepth(workingFunction, operationDataReference, frames, catalog, product);
            // Flattens the per-depth groups into one sequence, keeping the order of the returned
            // collection. A null result becomes an empty list.
            return deviceElementUsesByDepth?.SelectMany(x => x.Value) ?? new List<DeviceElementUse>();
        }
    }
}
