/*
 * Turns protobuf product allocations into object-model ProductAllocation records, each linked to a
 * working function, a crop, equipment data uses and a Products set. With no source allocations,
 * Map builds one bare allocation per supplied working function. Otherwise each source allocation
 * is mapped, and the total allocation count is passed down. Products come from the allocation's
 * crop input id map, resolved against the ReferenceDataContext with id-only stubs as the fallback;
 * if the map is empty and there is just one allocation, every reference product is used. A matched
 * working function is changed in place to carry tillage info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions;
using Models = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using ProductAllocation = RallaRia.CommonDataFramework.ObjectModel.Log.ProductAllocation;
using WorkingFunction = RallaRia.CommonDataFramework.ObjectModel.Log.WorkingFunction;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using Chemical = RallaRia.CommonDataFramework.ObjectModel.Setup.Chemical;
using Fertilizer = RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ProductAllocationMapper : IProductAllocationMapper
    {
        /// <summary>
        /// Sub-mappers that the per-allocation mapping delegates to; the parameterless constructor
        /// fills them with default implementations.
        /// </summary>
        private readonly IEquipmentDataUseMapper _equipmentDataUseMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IProductMixMapper _productMixMapper;
        private readonly ITillageInfoMapper _tillageInfoMapper;

        public ProductAllocationMapper() : this(
            new EquipmentDataUseMapper(),
            new CropVarietyMapper(),
            new FertilizerMapper(),
            new ChemicalMapper(),
            new ProductMixMapper(),
            new TillageInfoMapper())
        {
        }

        public ProductAllocationMapper(IEquipmentDataUseMapper equipmentDataUseMapper, ICropVarietyMapper cropVarietyMapper,
            IFertilizerMapper fertilizerMapper, IChemicalMapper chemicalMapper,
            IProductMixMapper productMixMapper, ITillageInfoMapper tillageInfoMapper)
        {
            _equipmentDataUseMapper = equipmentDataUseMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _fertilizerMapper = fertilizerMapper;
            _chemicalMapper = chemicalMapper;
            _productMixMapper = productMixMapper;
            _tillageInfoMapper = tillageInfoMapper;
        }

        public List<ProductAllocation> Map(List<Models.Protobuf.ProductAllocation> productAllocations,
            ReferenceDataContext referenceDataContext,
            List<WorkingFunction> workingFunctions, 
            ImportSettings importSettings)
        {
            // A null list and an empty list are handled the same way: each working function gets
            // an allocation with no crop, products or equipment data uses.
            if (productAllocations == null || !productAllocations.Any())
            {
                return CreateProductAllocationsFromWorkingFunctions(workingFunctions, importSettings);
            }
            
            // The count of all source allocations goes to every call so CreateProducts can tell a
            // lone allocation from one of several.
            return productAllocations.Select(productAllocation => Map(productAllocation, referenceDataContext, workingFunctions, importSettings, productAllocations.Count())).ToList();
        }

        private List<ProductAllocation> CreateProductAllocationsFromWorkingFunctions(IEnumerable<WorkingFunction> workingFunctions, ImportSettings importSettings)
        {
            return workingFunctions.Select(x => CreateWorkingFunctionProductAllocation(x, importSettings)).ToList();
        }

        private ProductAllocation CreateWorkingFunctionProductAllocation(WorkingFunction workingFunction, ImportSettings importSettings)
        {
            // If importSettings is null, EquipmentDynamicsSettings stays null here and in the
            // per-allocation path.
            return new ProductAllocation
            {
                WorkingFunction = workingFunction,
                EquipmentDynamicsSettings = importSettings?.EquipmentDynamicsSettings
            };
        }

        private ProductAllocation Map(Models.Protobuf.ProductAllocation productAllocation,
            ReferenceDataContext referenceDataContext, List<WorkingFunction> workingFunctions, ImportSettings importSettings,
            int count)
        {
            // The working function is resolved first because both the tillage step and the
            // equipment data use mapping need it; a null result drops the tillage info and passes
            // null to the equipment mapper.
            var cdfWorkingFunction = FindMatchingWorkingFunction(productAllocation, workingFunctions);

            if (productAllocation.tillage_info != null && cdfWorkingFunction != null)
            {
                // This replaces the whole UserDefinedTypeInstances list on the shared working
                // function object, so a later allocation with tillage info that resolves to the
                // same function overwrites an earlier one.
                cdfWorkingFunction.UserDefinedTypeInstances = new List<UserDefinedTypeInstance> { _tillageInfoMapper.Map(productAllocation.tillage_info) };
            }

            var crop = CreateCrop(productAllocation, referenceDataContext);

            return new ProductAllocation
            {
                Crop = crop,
                EquipmentDataUses = _equipmentDataUseMapper.Map(productAllocation.equipment_data_use, cdfWorkingFunction),
                EquipmentDynamicsSettings = importSettings?.EquipmentDynamicsSettings,
                Products = CreateProducts(productAllocation.crop_input_id_map, referenceDataContext, crop, count),
                WorkingFunction = cdfWorkingFunction
            };
        }

        private static Crop CreateCrop(Models.Protobuf.ProductAllocation productAllocation, ReferenceDataContext referenceDataContext)
        {
            // The reference crop is used only for its name, so Name is null when no reference
            // entry has this crop_id.
            var crop = referenceDataContext.crop.FirstOrDefault(c => c.crop_id == productAllocation.crop_id);

            // A null or zero crop_id gives no crop; for example, crop_id 7 with no reference entry
            // gives Crop { Id = 7, Name = null }.
            if (productAllocation.crop_id.HasValue && productAllocation.crop_id != 0)
            {
                return new Crop()
                {
                    Id = productAllocation.crop_id.Value,
                    Name = crop?.name
                };
            }

            return null;
        }

        private Products CreateProducts(List<CropInputIDMapEntry> cropInputIdMapEntries, ReferenceDataContext referenceDataContext, Crop crop, int count)
        {
            // Starts with four empty lists so the Add calls below and the DistinctBy at the end
            // never meet a null list.
            var products = CreateProducts();

            // A non-empty id map always wins, and count is checked only when the map is empty.
            // With two allocations and empty maps, each one gets empty product lists; a single
            // allocation with an empty map gets everything in the reference data.
            if (cropInputIdMapEntries.Any())
            {
                AddProductsFromCropInputMapEntries(cropInputIdMapEntries, referenceDataContext, products, crop);
            }
            else if (count == 1)
            {
                foreach (var variety in referenceDataContext.variety)
                {
                    // Every reference variety is linked to this allocation's crop, which may be
                    // null.
                    products.CropVarieties.Add(_cropVarietyMapper.Map(variety, crop));
                }
                
                foreach (var fertilizer in referenceDataContext.fertilizer)
                {
                    products.Fertilizers.Add(_fertilizerMapper.Map(fertilizer));
                }
                
                foreach (var chemical in referenceDataContext.chemical)
                {
                    products.Chemicals.Add(_chemicalMapper.Map(chemical));
                }
                
                foreach (var productMix in referenceDataContext.product_mix)
                {
                    // This fallback calls the product mix mapper without the reference context,
                    // unlike the id-map path.
                    products.ProductMixes.Add(_productMixMapper.Map(productMix));
                }
            }

            // Deduplication runs on both paths, since the id map or the reference data can list
            // the same Id more than once.
            return GetDistinctProducts(products);
        }

        private void AddProductsFromCropInputMapEntries(IEnumerable<CropInputIDMapEntry> cropInputIdMapEntries, ReferenceDataContext referenceDataContext, Products products, Crop crop)
        {
            // Computed once over all entries: if any entry has row assignments, entries without
            // any are skipped. For example, entries A (rows) and B (none) keep only A, and if no
            // entry has rows then all are kept.
            var hasAssignment = cropInputIdMapEntries.Any(x => x.row_assignment.Any());

            foreach (var cropInputIdMapEntry in cropInputIdMapEntries)
            {
                // Entries with no erid add nothing, so the Guid.Parse calls below never get an
                // empty string.
                if (string.IsNullOrEmpty(cropInputIdMapEntry.crop_input_erid))
                {
                    continue;
                }

                if (hasAssignment && !cropInputIdMapEntry.row_assignment.Any())
                {
                    continue;
                }
                var productGuid = cropInputIdMapEntry.crop_input_erid;
                // Each of the four type checks follows the same pattern. The first reference item
                // whose crop_input erid matches is fully mapped; otherwise a stub carries only the
                // Id parsed from the erid. Guid.Parse throws FormatException on a non-GUID erid,
                // and a type outside the four adds nothing.
                if (cropInputIdMapEntry.crop_input_type == ECropInputType.CIT_Chemical)
                {
                    if (referenceDataContext.chemical.Any(c => c.crop_input.entity.erid == productGuid))
                    {
                        products.Chemicals.Add(_chemicalMapper.Map(referenceDataContext.chemical.First(c => c.crop_input.entity.erid == productGuid)));
                    }
                    else
                    {
                        products.Chemicals.Add(new ObjectModel.Setup.Chemical() { Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid) });
                    }
                }

                if (cropInputIdMapEntry.crop_input_type == ECropInputType.CIT_Fertilizer)
                {
                    if (referenceDataContext.fertilizer.Any(c => c.crop_input.entity.erid == productGuid))
                    {
                        products.Fertilizers.Add(_fertilizerMapper.Map(referenceDataContext.fertilizer.First(c => c.crop_input.entity.erid == productGuid)));
                    }
                    else
                    {
                        products.Fertilizers.Add(new ObjectModel.Setup.Fertilizer() { Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid) });
                    }
                }

                if (cropInputIdMapEntry.crop_input_type == ECropInputType.CIT_Variety)
                {
                    if (referenceDataContext.variety.Any(c => c.crop_input.entity.erid == productGuid))
                    {
                        products.CropVarieties.Add(_cropVarietyMapper.Map(referenceDataContext.variety.First(c => c.crop_input.entity.erid == productGuid), crop));
                    }
                    else
                    {
                        // The variety stub still carries the allocation's crop so it matches the
                        // reference-mapped varieties.
                        products.CropVarieties.Add(new CropVariety() { Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid), Crop = crop });
                    }
                }

                if (cropInputIdMapEntry.crop_input_type == ECropInputType.CIT_ProductMix)
                {
                    if (referenceDataContext.product_mix.Any(c => c.crop_input.entity.erid == productGuid))
                    {
                        // The product mix mapper receives the whole reference context here,
                        // presumably to resolve the mix's components.
                        products.ProductMixes.Add(_productMixMapper.Map(referenceDataContext.product_mix.First(c => c.crop_input.entity.erid == productGuid), referenceDataContext));
                    }
                    else
                    {
                        products.ProductMixes.Add(new ObjectModel.Setup.ProductMix() { Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid) });
                    }
                }
            }
        }

        /// <summary>
        /// DistinctBy keeps the first item for each Id, so for any Id the earliest-added entry
        /// wins. Each list is replaced with a new one.
        /// </summary>
        private Products GetDistinctProducts(Products products)
        {
            products.Chemicals = products.Chemicals.DistinctBy(c => c.Id).ToList();
            products.Fertilizers = products.Fertilizers.DistinctBy(c => c.Id).ToList();
            products.CropVarieties = products.CropVarieties.DistinctBy(c => c.Id).ToList();
            products.ProductMixes = products.ProductMixes.DistinctBy(c => c.Id).ToList();
            return products;
        }

        private Products CreateProducts()
        {
            return new Products
            {
                CropVarieties = new List<CropVariety>(),
                Chemicals = new List<Chemical>(),
                Fertilizers = new List<Fertilizer>(),
                ProductMixes = new List<ObjectModel.Setup.ProductMix>()
            };
        }

        /// <summary>
        /// This is a two-step match. Any function with the allocation's id supplies the WorkingData
        /// needed to convert the protobuf working function type, and then the function with both
        /// that id and the converted type is chosen.
        /// </summary>
        private static WorkingFunction FindMatchingWorkingFunction(Models.Protobuf.ProductAllocation productAllocation, List<WorkingFunction> workingFunctions)
        {
            // FirstOrDefault takes the first working function with this id. An unknown id returns
            // null, and no type conversion is attempted.
            var referencedCdfWorkingFunction = workingFunctions.FirstOrDefault(x => x.Id == productAllocation.working_function_id);

            if (referencedCdfWorkingFunction == null)
            {
                return null;
            }

            // The conversion depends on the referenced function's WorkingData, which is why the id
            // lookup has to come before it.
            var type = productAllocation.working_function_type.ToCdf(referencedCdfWorkingFunction.WorkingData);
            // Types are compared as strings. The result is null if the id exists but no entry has
            // the converted type, and SingleOrDefault throws InvalidOperationException if two or
            // more entries match both id and type.
            return workingFunctions.SingleOrDefault(x => x.Id == productAllocation.working_function_id && x.WorkingFunctionType.ToString() == type.ToString());
        }
    }
}
