/*
 * Converts card-model fertilizers and chemicals into setup-model products. Each product is first
 * looked up in the setup model by id. Only when that lookup yields null is a new product built and
 * appended to the setup model's product lists. A generic step copies the fields shared by both
 * kinds, and injected mappers handle brand and product details. Product types follow the same
 * rule: look up by id, otherwise map and append to the matching type list. The setup model is
 * changed as a side effect, so callers see the additions on the instance they passed in.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ProductMapper : IProductMapper
    {
        /// <summary>
        /// Maps the source brand for each newly created product only; products found in the setup
        /// model are returned untouched.
        /// </summary>
        private readonly IBrandMapper m_brandMapper;
        /// <summary>
        /// Called once per product-details entry together with the setup model, so that mapper can
        /// also read or change it.
        /// </summary>
        private readonly IProductDetailsMapper m_productDetailsMapper;

        /// <summary>
        /// Wires the default concrete mappers; the two-argument overload accepts substitutes.
        /// </summary>
        public ProductMapper()
            : this(new BrandMapper(), new ProductDetailsMapper())
        {
        }

        public ProductMapper(IBrandMapper brandMapper, IProductDetailsMapper productDetailsMapper)
        {
            m_brandMapper = brandMapper;
            m_productDetailsMapper = productDetailsMapper;
        }

        /// <summary>
        /// Each element goes through the single-item overload, so the result keeps the input's
        /// count and order, with existing setup products in place of new ones.
        /// </summary>
        public List<Fertilizer> Map(ICollection<CardModel.Models.Fertilizer> fertilizers, ISetupModel setupModel)
        {
            return fertilizers.Select(x => Map(x, setupModel)).ToList();
        }

        public List<Chemical> Map(ICollection<CardModel.Models.Chemical> chemicals, ISetupModel setupModel)
        {
            return chemicals.Select(x => Map(x, setupModel)).ToList();
        }

        /// <summary>
        /// Lookup by source Id comes first; a new Chemical is built and registered only when
        /// FindChemical yields null.
        /// </summary>
        public Chemical Map(CardModel.Models.Chemical chemical, ISetupModel setupModel)
        {
            return setupModel.FindChemical(chemical.Id) ?? CreateAndAddChemical(chemical, setupModel);
        }

        private Chemical CreateAndAddChemical(CardModel.Models.Chemical chemical, ISetupModel setupModel)
        {
            var newChemical = MapEpaProduct<Chemical>(chemical, setupModel);

            // The conditional operator binds looser than ??. A missing source type therefore gives
            // null, while a present one is looked up by id and only mapped and added to
            // ChemicalTypes when not found.
            newChemical.ChemicalType = chemical.ChemicalType == null ? null : setupModel.FindChemicalType(chemical.ChemicalType.Id) ??MapAndAddChemicalType(chemical.ChemicalType, setupModel);

            newChemical.IsRestrictedUse = chemical.IsRestrictedUse;
            // The Specified flag records whether the nullable source value was present.
            newChemical.IsRestrictedUseSpecified = chemical.IsRestrictedUse.HasValue;

            // When Products is missing, the whole container is created with all five lists empty,
            // so later additions of any product kind find a list ready.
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

            // Covers a Products container that exists but whose Chemicals list was left null.
            if (setupModel.Products.Chemicals == null)
            {
                setupModel.Products.Chemicals = new List<Chemical>();
            }

            setupModel.Products.Chemicals.Add(newChemical);

            return newChemical;
        }

        private ProductType MapAndAddChemicalType(CardModel.Models.ProductType chemicalType, ISetupModel setupModel)
        {
            var mappedProductType = MapProductType(chemicalType);

            if (setupModel.ChemicalTypes == null)
            {
                setupModel.ChemicalTypes = new List<ProductType>();
            }

            // The mapped type is stored in the setup model as well as assigned to the new
            // chemical.
            setupModel.ChemicalTypes.Add(mappedProductType);

            return mappedProductType;
        }

        public Fertilizer Map(CardModel.Models.Fertilizer fertilizer, ISetupModel setupModel)
        {
            // Same find-or-create rule as for chemicals, keyed on the fertilizer's Id.
            return setupModel.FindFertilizer(fertilizer.Id) ?? CreateAndAddFertilizer(fertilizer, setupModel);
        }

        private Fertilizer CreateAndAddFertilizer(CardModel.Models.Fertilizer fertilizer, ISetupModel setupModel)
        {
            var newFertilizer = MapEpaProduct<Fertilizer>(fertilizer, setupModel);

            // Same precedence as for chemical types: a null source type stays null, otherwise an
            // existing fertilizer type is used or a newly mapped one is added.
            newFertilizer.FertilizerType = fertilizer.FertilizerType == null ? null : setupModel.FindFertilizerType(fertilizer.FertilizerType.Id) ?? MapAndAddFertilizerType(fertilizer.FertilizerType, setupModel);

            // Same lazy creation of the Products container as for chemicals; the Fertilizers check
            // below handles a container built elsewhere with that list null.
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

            if (setupModel.Products.Fertilizers == null)
            {
                setupModel.Products.Fertilizers = new List<Fertilizer>();
            }

            setupModel.Products.Fertilizers.Add(newFertilizer);

            return newFertilizer;
        }

        private ProductType MapAndAddFertilizerType(CardModel.Models.ProductType fertilizerType, ISetupModel setupModel)
        {
            var mappedProductType = MapProductType(fertilizerType);

            if (setupModel.FertilizerTypes == null)
            {
                setupModel.FertilizerTypes = new List<ProductType>();
            }

            setupModel.FertilizerTypes.Add(mappedProductType);

            return mappedProductType;
        }

        /// <summary>
        /// Copies the fields shared by Chemical and Fertilizer into a new T. The new() constraint
        /// lets both callers reuse it, and each caller sets its kind-specific fields afterwards.
        /// </summary>
        private T MapEpaProduct<T>(CardModel.Models.EpaProduct epaProduct, ISetupModel setupModel)
            where T : EpaProduct, new()
        {
            // Each Specified flag records whether its nullable source field had a value.
            // MaterialClassification goes through the converter, and brand and details go through
            // the injected mappers.
            var product = new T
            {
                Id = epaProduct.Id,
                Active = epaProduct.Active,
                LastModified = epaProduct.LastModified,
                EpaRegistrationNumber = epaProduct.EpaRegistrationNumber,
                Name = epaProduct.Name,
                ReferenceId = epaProduct.ReferenceId,
                ReferenceIdSpecified = epaProduct.ReferenceId.HasValue,
                SourceNode = epaProduct.SourceNode,
                MaterialClassification = MaterialClassificationConverter.Convert(epaProduct.MaterialClassification),
                MaterialClassificationSpecified = epaProduct.MaterialClassification.HasValue,
                Brand = m_brandMapper.Map(epaProduct.Brand),
                ProductDetails = MapProductDetails(epaProduct.ProductDetails, setupModel)
            };

            return product;
        }

        private List<ProductDetails> MapProductDetails(List<CardModel.Models.ProductDetails> productDetails, ISetupModel setupModel)
        {
            // A null details list becomes an empty list, so each new product gets a non-null
            // ProductDetails.
            if (productDetails == null)
            {
                return new List<ProductDetails>();
            }

            return productDetails.Select(x => m_productDetailsMapper.Map(x, setupModel)).ToList();
        }

        /// <summary>
        /// Copies the type's plain fields into a new ProductType, returning null for a null input.
        /// </summary>
        private ProductType MapProductType(CardModel.Models.ProductType productType)
        {
            if (productType == null)
            {
                return null;
            }

            return new ProductType()
            {
                Active = productType.Active,
                LastModified = productType.LastModified,
                Id = productType.Id,
                Name = productType.Name,
                ReferenceId = productType.ReferenceId,
                ReferenceIdSpecified = productType.ReferenceId.HasValue,
                SourceNode = productType.SourceNode,
            };
        }
    }
}
