/*
 * Converts product mix records into setup-model ProductMix objects from two sources: card-model
 * mixes, resolved against a SetupModel, and protobuf mixes, resolved against a
 * ReferenceDataContext. For card-model mixes, an existing mix with the same Id is reused;
 * otherwise one is built through the injected component and entity mappers and appended to the
 * setup model's product list. For protobuf mixes, each component's fertilizer or chemical record
 * is looked up to find its product type, and a type named "Carrier" decides whether the component
 * becomes the mix's carrier or one of its components. Solution rates become VariableNumbers only
 * when their unit belongs to the liquid or mass solution-rate unit lists, which are built once in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.Representation.RepresentationSystem;
using ProductMix = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix;
using ProductMixComponent = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent;
using ProductType = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType;
using Chemical = RallaRia.CommonDataFramework.ObjectModel.Setup.Chemical;
using Fertilizer = RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer;
using EpaProduct = RallaRia.CommonDataFramework.ObjectModel.Setup.EpaProduct;
using Products = RallaRia.CommonDataFramework.ObjectModel.Setup.Products;
using CropVariety = RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety;
using TankFillCalculatorMix = RallaRia.CommonDataFramework.ObjectModel.Setup.TankFillCalculatorMix;
using SolutionRate = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.SolutionRate;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        /// <summary>
        /// Units accepted as liquid solution rates: the representation's default units joined with
        /// its preference units, with duplicates dropped by Union.
        /// </summary>
        private readonly List<UnitOfMeasurePreference> _solutionRateLiquids;
        /// <summary>
        /// Units accepted as mass solution rates, built the same way as the liquid list. It is
        /// checked only after the liquid list fails to match.
        /// </summary>
        private readonly List<UnitOfMeasurePreference> _solutionRateMasses;

        /// <summary>
        /// Parameterless constructor that wires in the concrete component and unique-entity
        /// mappers.
        /// </summary>
        public ProductMixMapper() : this(new ProductMixComponentMapper(), new UniqueEntityMapper())
        {
        }

        public ProductMixMapper(IProductMixComponentMapper productMixComponentMapper, IUniqueEntityMapper uniqueEntityMapper)
        {
            _productMixComponentMapper = productMixComponentMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
            _solutionRateLiquids = RepresentationInstanceList.vrSolutionRateLiquid.UnitOfMeasureDefaults.Union(RepresentationInstanceList.vrSolutionRateLiquid.UnitOfMeasurePreferences).ToList();
            _solutionRateMasses = RepresentationInstanceList.vrSolutionRateMass.UnitOfMeasureDefaults.Union(RepresentationInstanceList.vrSolutionRateMass.UnitOfMeasurePreferences).ToList();
        }

        public List<ProductMix> Map(ICollection<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductMix> productMixes, SetupModel setupModel)
        {
            // Maps each element in order. A null element yields a null entry, so the result always
            // has the same count as the input.
            return productMixes.Select(x => Map(x, setupModel)).ToList();
        }

        public ProductMix Map(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductMix productMix, SetupModel setupModel)
        {
            if (productMix == null)
            {
                return null;
            }

            // An existing mix in the setup model is returned as is. Only when none is found for
            // this Id is a new one built and added to the setup model as a side effect.
            return setupModel.FindProductMix(productMix.Id) ?? CreateAndAddProductMix(productMix, setupModel);
        }

        public ProductMix Map(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMix productMix)
        {
            var mappedProductMix = new ProductMix();

            // Guid.Parse throws a FormatException if erid is not a valid GUID string, so a
            // malformed identifier stops the mapping.
            mappedProductMix.Id = Guid.Parse(productMix.crop_input.entity.erid);
            mappedProductMix.Name = productMix.crop_input.entity.name;
            // Only identity fields are filled here; carrier, components and solution rate stay
            // unset, unlike the overload that takes a ReferenceDataContext.
            mappedProductMix.LastModified = UnixTimeConverter.Convert(productMix.crop_input.entity.last_modified);
            mappedProductMix.SourceNode = productMix.crop_input.entity.source_node_erid;

            return mappedProductMix;
        }

        public ProductMix Map(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMix productMix,
                              RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext referenceDataContext)
        {
            var mappedProductMix = new ProductMix();

            mappedProductMix.Id = Guid.Parse(productMix.crop_input.entity.erid);
            mappedProductMix.Name = productMix.crop_input.entity.name;
            mappedProductMix.LastModified = UnixTimeConverter.Convert(productMix.crop_input.entity.last_modified);
            mappedProductMix.SourceNode = productMix.crop_input.entity.source_node_erid;
            // Carrier and Components read the same component list. The carrier-named entry goes to
            // Carrier and is skipped by MapComponents, so it never appears in both.
            mappedProductMix.Carrier = MapCarrier(productMix, referenceDataContext);
            mappedProductMix.Components = MapComponents(productMix, referenceDataContext);
            mappedProductMix.SolutionRate = MapSolutionRate(productMix.solution_rate);

            return mappedProductMix;
        }

        private VariableNumber MapSolutionRate(SolutionRate solutionRate)
        {
            if (solutionRate == null)
            {
                return null;
            }

            VariableRepresentation variableRepresentation;

            // The liquid list is checked first, so a unit present in both lists is treated as a
            // liquid rate. For example, a unit found only in the mass list yields a VariableNumber
            // under vrSolutionRateMass.
            if (_solutionRateLiquids.Any(x => x.UnitOfMeasure.DomainID.Equals(solutionRate.unit_of_measure)))
            {
                variableRepresentation = RepresentationInstanceList.vrSolutionRateLiquid;
            }
            else if (_solutionRateMasses.Any(x => x.UnitOfMeasure.DomainID.Equals(solutionRate.unit_of_measure)))
            {
                variableRepresentation = RepresentationInstanceList.vrSolutionRateMass;
            }
            else
            {
                // A unit in neither list gives no rate. MapProduct then drops the whole component.
                return null;
            }

            return new VariableNumber(variableRepresentation.DomainId, solutionRate.unit_of_measure, solutionRate.value.Value);
        }

        private ProductMixComponent MapCarrier(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMix productMix,
                                               RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext referenceDataContext)
        {
            //This gets the carrier product from the mix components.
            foreach (var productMixComponent in productMix.product_mix_component)
            {
                var productTypeErid = "";

                // Single throws if the reference data holds no fertilizer, or more than one, with
                // this crop input erid. The component map in MapProduct uses FirstOrDefault and is
                // more lenient.
                if (productMixComponent.crop_input_type == ECropInputType.CIT_Fertilizer)
                {
                    productTypeErid = referenceDataContext.fertilizer.Single(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid).crop_input.product_type_erid;
                }
                else if (productMixComponent.crop_input_type == ECropInputType.CIT_Chemical)
                {
                    productTypeErid = referenceDataContext.chemical.Single(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid).crop_input.product_type_erid;
                }

                // SingleOrDefault is evaluated twice with the same predicate. It throws if more
                // than one product type shares the erid, and the null check guards the name
                // comparison.
                if (referenceDataContext.product_type.SingleOrDefault(x => x.entity.erid == productTypeErid) != null
                    && referenceDataContext.product_type.SingleOrDefault(x => x.entity.erid == productTypeErid).entity.name == "Carrier")
                {
                    // The first carrier-typed component wins, and later ones are ignored. The
                    // result can still be null if MapProduct rejects the component, for example
                    // when its solution rate unit is not recognised.
                    return  MapProduct(productMixComponent, referenceDataContext);
                }
            }

            // With no carrier found, MapProduct(null) returns null, so the mix ends up with a null
            // Carrier.
            return MapProduct(null, referenceDataContext);
        }

        /// <summary>
        /// Builds the non-carrier components. It uses the same type lookup as MapCarrier and has
        /// the same throwing behaviour for missing or duplicate reference entries.
        /// </summary>
        private List<ProductMixComponent> MapComponents(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMix productMix,
                                                        RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext referenceDataContext)
        {
            var mappedComponents = new List<ProductMixComponent>();

            foreach (var productMixComponent in productMix.product_mix_component)
            {
                var productTypeErid = "";

                if (productMixComponent.crop_input_type == ECropInputType.CIT_Fertilizer)
                {
                    productTypeErid = referenceDataContext.fertilizer.Single(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid).crop_input.product_type_erid;
                }
                else if (productMixComponent.crop_input_type == ECropInputType.CIT_Chemical)
                {
                    productTypeErid = referenceDataContext.chemical.Single(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid).crop_input.product_type_erid;
                }

                if (referenceDataContext.product_type.SingleOrDefault(x => x.entity.erid == productTypeErid) != null
                    && referenceDataContext.product_type.SingleOrDefault(x => x.entity.erid == productTypeErid).entity.name == "Carrier")
                {
                    continue; //Filter carrier out of components list
                }
                // MapProduct can return null for an unsupported input type or an unrecognised rate
                // unit, and that null is still added to the list.
                mappedComponents.Add(MapProduct(productMixComponent, referenceDataContext));
            }

            return mappedComponents;
        }

        private ProductMixComponent MapProduct(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMixComponent mixComponent,
                                                           RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext referenceDataContext)
        {
            // Returns null for a missing component, or for one that compares equal to a newly
            // constructed default component.
            if (mixComponent == null || mixComponent == new RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMixComponent())
            {
                return null;
            }

            EpaProduct product;
            // The product Id comes from the component's crop_input_erid, even when no matching
            // reference record exists.
            var id = Guid.Parse(mixComponent.crop_input_erid);

            if (mixComponent.crop_input_type == ECropInputType.CIT_Fertilizer)
            {
                var fertilizer = referenceDataContext.fertilizer.FirstOrDefault(c => c.crop_input.entity.erid == mixComponent.crop_input_erid);
                // If no fertilizer matched, the predicate is false for every entry, so productType
                // is null and FertilizerType ends up null.
                var productType = referenceDataContext.product_type.FirstOrDefault(x => fertilizer != null && x.entity.erid == fertilizer.crop_input.product_type_erid);

                product = new ObjectModel.Setup.Fertilizer
                {
                    Id = id,
                    Name = fertilizer != null ? fertilizer.crop_input.entity.name : "",
                    FertilizerType = MapProductType(productType)
                };
            }
            else if (mixComponent.crop_input_type == ECropInputType.CIT_Chemical)
            {
                var chemical = referenceDataContext.chemical.FirstOrDefault(c => c.crop_input.entity.erid == mixComponent.crop_input_erid);
                var productType = referenceDataContext.product_type.FirstOrDefault(x => chemical != null && x.entity.erid == chemical.crop_input.product_type_erid);

                product = new ObjectModel.Setup.Chemical
                {
                    Id = id,
                    Name = chemical != null ? chemical.crop_input.entity.name : "",
                    ChemicalType = MapProductType(productType)
                };
            }
            else
            {
                // Only fertilizer and chemical inputs are supported; any other crop input type
                // yields no component.
                return null;
            }

            var vnSolutionRate = MapSolutionRate(mixComponent.solution_rate);

            // The product object is discarded when the rate cannot be mapped, so a component
            // always carries both a product and a solution rate.
            if (vnSolutionRate == null)
            {
                return null;
            }

            return new ProductMixComponent { SolutionRate = vnSolutionRate, Product = product };
        }

        private ProductMix CreateAndAddProductMix(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductMix productMix, SetupModel setupModel)
        {
            // The unique-entity mapper produces the base ProductMix from the card-model mix; the
            // remaining properties are filled in afterwards.
            var mappedProductMix = _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductMix, ProductMix>(productMix);

            mappedProductMix.Carrier = _productMixComponentMapper.Map(productMix.Carrier, setupModel);
            mappedProductMix.Components = _productMixComponentMapper.Map(productMix.Components, setupModel);
            mappedProductMix.IsLocked = productMix.IsLocked;
            // When the converter returns no classification, GetValueOrDefault assigns the enum's
            // default value.
            mappedProductMix.MaterialClassification = MaterialClassificationConverter.Convert(productMix.MaterialClassification).GetValueOrDefault();
            mappedProductMix.SolutionRate = VariableNumberConverter.Convert(productMix.SolutionRate);

            // Creates the whole Products container with every list empty, so later code can add
            // chemicals, fertilizers, varieties or tank mixes without null checks.
            if (setupModel.Products == null)
            {
                setupModel.Products = new Products
                {
                    Chemicals = new List<Chemical>(),
                    Fertilizers = new List<Fertilizer>(),
                    CropVarieties = new List<CropVariety>(),
                    ProductMixes = new List<ProductMix>(),
                    TankFillCalculatorMixes = new List<TankFillCalculatorMix>()
                };
            }

            // Covers a Products object that already exists but has no mix list, so the Add below
            // cannot hit a null list.
            if (setupModel.Products.ProductMixes == null)
            {
                setupModel.Products.ProductMixes = new List<ProductMix>();
            }

            // Adds the mix to the shared setup model, so the Map overload that takes a SetupModel
            // changes its caller's model.
            setupModel.Products.ProductMixes.Add(mappedProductMix);
            return mappedProductMix;
        }

        private ProductType MapProductType(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductType productType)
        {
            // A null input type gives a null product type on the fertilizer or chemical.
            if (productType == null)
            {
                return null;
            }

            // Active and LastModified are not read from the source. Every mapped type is active
            // and stamped with today's local date at midnight.
            var mappedProductType = new ProductType
            {
                Active = true,
                LastModified = DateTime.Today,
                Id = Guid.Parse(productType.entity.erid),
                Name = productType.entity.name
            };

            return mappedProductType;
        }
    }
}
