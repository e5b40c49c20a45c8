/*
 * Converts ADAPT logged data for one spatial record into working-element items. Device element
 * uses are first filtered for the requested depth, and each kept use becomes an item holding its
 * id, lateral offset, width, product, on/off state and time offset. Working data is split
 * beforehand into state series (recording status, distance traveled, heading) and product-index
 * series, and each element picks its own series by matching its reference id. Product lookups go
 * through a cache held in instance fields, so one mapper carries results from earlier Map calls
 * into later ones. After mapping, every item receives a consolidated state listing the states of
 * all items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.UnitSystem;

using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
using RepresentationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;
using DefinedTypeEnumerationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    ///<since>1.0</since>
    public class WorkingElementItemMapper : IWorkingElementItemMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IProductsMapper _productsMapper;

        /// <summary>
        /// Representation codes that count as state series, built once per instance from the ADAPT
        /// representation list.
        /// </summary>
        private readonly List<string> _includedRepresentations = new List<string>
        {
            RepresentationInstanceList.dtRecordingStatus.ToModelRepresentation().Code,
            RepresentationInstanceList.vrDistanceTraveled.ToModelRepresentation().Code,
            RepresentationInstanceList.vrHeading.ToModelRepresentation().Code
        };

        /// <summary>
        /// Product lookups are cached for the life of this mapper, across calls to Map. mitevexIds and
        /// mitevexProducts are parallel lists: the product at an index belongs to the id at the same
        /// index, and a null entry records an id the catalog did not contain.
        /// </summary>
        private List<Product> mitevexProducts = new List<Product>();
        private List<double> mitevexIds = new List<double>();

        /// <summary>
        /// Uses the concrete VariableNumberMapper and ProductsMapper.
        /// </summary>
        [ExcludeFromCodeCoverage]
        ///<since>1.0</since>
        public WorkingElementItemMapper()
            : this(new VariableNumberMapper(), new ProductsMapper())
        {
        }

        /// <summary>
        /// Both mappers are stored as given, with no null checks.
        /// </summary>
        [ExcludeFromCodeCoverage]
        ///<since>3.0</since>
        public WorkingElementItemMapper(IVariableNumberMapper variableNumberMapper, IProductsMapper productsMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _productsMapper = productsMapper;
        }

        ///<since>1.0</since>
        public List<WorkingElementItem> Map(Documents documents, SpatialRecord spatialRecord, List<DeviceElementUse> deviceElementUses, DateTime startTime, Catalog catalog,
            IEnumerable<WorkingData> adaptWorkingData, Products products, List<int> equipmentConfigurationIds, int depth)
        {
            // Working data without a representation is dropped from both lists, and Distinct
            // removes repeated entries before the per-element lookups.
            var consolidatedWorkStates = adaptWorkingData
                .Where(m=>m.Representation != null && _includedRepresentations.Contains(m.Representation.Code))
                .Distinct().ToList();
            var consolidatedProductIndices = adaptWorkingData
                .Where(m=>m.Representation != null && m.Representation.Code == RepresentationInstanceList.vrProductIndex.DomainId)
                .Distinct().ToList();

            // Find the deviceElementUses that are in the workingDatas.
            var filteredDeviceElementUseList = new List<DeviceElementUse>();
            // Keeps one use per long id, the first one seen, so an element used at several depths
            // is visited only once in the loop below.
            var distinctDeviceElementUses = deviceElementUses.DistinctBy(x => x.Id.FindRallaRiaLongId());
            //if there are any children, only get elements that have duplicates at the current depth, and match the desired depth.
            //only those with duplicately used elements should be put in here.
            if (deviceElementUses.Any(x => x.Depth > 1))
            {
                foreach (var deviceElementUse in distinctDeviceElementUses)
                {
                    // Get duplicates.
                    var duplicates = deviceElementUses
                        .Where(x => x.Id.FindRallaRiaLongId() == deviceElementUse.Id.FindRallaRiaLongId())
                        .ToList();

                    // if there are duplicates, find which one is at the passed in depth.
                    if (duplicates.Count > 1)
                    {
                        // The use added is the first occurrence from distinctDeviceElementUses,
                        // whatever its own Depth, once any duplicate sits at the requested depth.
                        if (duplicates.Any(x => x.Depth == depth))
                            filteredDeviceElementUseList.Add(deviceElementUse);
                    }

                    // if there is only one, make sure the one available is at the passed in depth.
                    if (duplicates.Count == 1 && duplicates[0].Depth == depth)
                    {
                        filteredDeviceElementUseList.Add(deviceElementUse);
                    }
                }
            }
            else
            {
                // With no nesting, depth is ignored and every use is mapped, repeated ids
                // included.
                filteredDeviceElementUseList.AddRange(deviceElementUses);
            }

            //Map all the working elements
            var result = filteredDeviceElementUseList.Select(x =>
                    Map(spatialRecord, x, consolidatedWorkStates, startTime, catalog, products, consolidatedProductIndices)).ToList();

            //Add 'consolidated' workstate to the mapped working elements
            var workStates = result.Select(x => x.State).ToList();
            // Every item's Consolidated points to the same workStates list, which holds the states
            // of all items from this call in result order.
            foreach (var id in result)
            {
                id.Consolidated =new StateItem(0)
                {
                    WorkStates = workStates
                };
            }

            return result;
        }

        private WorkingElementItem Map(SpatialRecord spatialRecord, DeviceElementUse deviceElementUse, List<WorkingData> consolidatedWorkStates, DateTime startTime,
            Catalog catalog, Products products, List<WorkingData> consolidatedProductIndices)
        {
            // SingleOrDefault throws if two product-index series reference the same element. A
            // series that is not NumericWorkingData becomes null here, which later means no
            // product.
            var matchingProductdata = consolidatedProductIndices.SingleOrDefault(x => x.DeviceElementUseId == deviceElementUse.Id.ReferenceId) as NumericWorkingData;

            // Only a SectionConfiguration supplies a lateral offset. Any other configuration type,
            // or none, leaves LateralOffset null.
            var sectionConfiguration = catalog.DeviceElementConfigurations.SingleOrDefault(x => deviceElementUse.DeviceConfigurationId == x.Id.ReferenceId) as SectionConfiguration;

            return new WorkingElementItem
            {
                Id = deviceElementUse.Id.FindRallaRiaLongId(),
                LateralOffset = sectionConfiguration != null ? _variableNumberMapper.Map(sectionConfiguration.LateralOffset) : null,
                Product = FindAndMapProductData(matchingProductdata, products, catalog, spatialRecord),
                State = GetState(consolidatedWorkStates, deviceElementUse, spatialRecord),
                Time = CalculateTime(spatialRecord, startTime),
                Width = GetWidth(deviceElementUse, catalog)
            };
        }

        /// <summary>
        /// Prefers the section width, falls back to the implement width, and returns null when the
        /// configuration is missing or of another type.
        /// </summary>
        private VariableNumber GetWidth(DeviceElementUse deviceElementUse, Catalog catalog)
        {
            var deviceConfiguration =
                catalog.DeviceElementConfigurations.FirstOrDefault(x => x.Id.ReferenceId == deviceElementUse.DeviceConfigurationId);

            var section = deviceConfiguration as SectionConfiguration;
            if (section != null)
            {
                return _variableNumberMapper.Map(section.SectionWidth);
            }

            var implement = deviceConfiguration as ImplementConfiguration;
            return implement == null ? null : _variableNumberMapper.Map(implement.Width);
        }

        /// <summary>
        /// The state defaults to true (working) whenever it cannot be read. It is false only when a
        /// recording-status value is present and is not "on".
        /// </summary>
        private bool GetState(IEnumerable<WorkingData> consolidatedWorkStates, DeviceElementUse deviceElementUse, SpatialRecord spatialRecord)
        {
            if (consolidatedWorkStates == null || !consolidatedWorkStates.Any())
                return true;

            // Takes the first series for this element from any of the three state representations.
            // If that series does not yield an EnumeratedValue, the cast below gives null and the
            // state stays true.
            var workStateData = consolidatedWorkStates.FirstOrDefault(m => m.DeviceElementUseId == deviceElementUse.Id.ReferenceId);
            if (workStateData == null)
                return true;

            var meterValue = spatialRecord.GetMeterValue(workStateData) as EnumeratedValue;

            if (meterValue == null || meterValue.Value == null)
                return true;

            // ADAPT default is false, not on means off, but true is default
            return meterValue.Value.Code == DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.DomainTag ||
                   meterValue.Value.Value == DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.Name;
        }

        /// <summary>
        /// Resolves the index value to a catalog product, then to its RallaRia id, and finally to
        /// the item from products. Any missing link returns null.
        /// </summary>
        private UniqueEntity FindAndMapProductData(WorkingData matchingProductdata, Products products, Catalog catalog, SpatialRecord spatialRecord)
        {
            if (matchingProductdata == null)
                return null;

            var meterValue = spatialRecord.GetMeterValue(matchingProductdata) as NumericRepresentationValue;
            if (meterValue == null)
                return null;

            // The numeric index value is the cache key and is compared directly with catalog
            // reference ids.
            var meterValueValue = meterValue.Value.Value;

            Product mitevexProduct = null;

            // A cached id whose product entry is null returns null again without a catalog search,
            // because null entries are skipped. Example: index 3 is absent from the catalog, so
            // the first call stores 3 with null, and later calls return null straight from the
            // cache.
            if (mitevexIds.Contains(meterValueValue))
            {
                mitevexProduct = mitevexProducts.SingleOrDefault(x => x != null && x.Id.ReferenceId == meterValueValue);
            }
            else
            {
                // SingleOrDefault throws if the catalog holds two products with this reference id.
                // Cache entries are never removed, so for ids already seen, a catalog passed to a
                // later call is not consulted.
                mitevexProduct = catalog.Products.SingleOrDefault(x => x.Id.ReferenceId == meterValueValue);
                mitevexIds.Add(meterValueValue);
                mitevexProducts.Add(mitevexProduct);
            }

            if (mitevexProduct == null)
                return null;

            var productId = mitevexProduct.Id.FindRallaRiaId();
            return products.FindProduct(productId);
        }

        private long CalculateTime(SpatialRecord spatialRecord, DateTime startTime)
        {
            // The cast truncates toward zero, so 1234.7 ms becomes 1234. A record stamped before
            // startTime gives a negative value.
            return (long)(spatialRecord.Timestamp - startTime).TotalMilliseconds;
        }
    }
}
