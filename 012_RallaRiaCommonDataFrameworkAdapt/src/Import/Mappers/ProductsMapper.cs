/*
 * Maps ADAPT catalog products into a Products container split into chemicals, crop varieties,
 * fertilizers and product mixes by delegating to four type-specific mappers. One overload hands
 * the whole catalog product list to each mapper. The other two run every mapper on each single
 * product and add whatever non-null results come back. A product can therefore land in more than
 * one list if several mappers return a result for it. MapSingle builds on the single-product
 * overload and picks one entity by description.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
    using AgGateway.ADAPT.ApplicationDataModel.Products;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
    using CropVariety = RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety;
    using ProductMix = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix;

    /// <summary>
    ///     Responsible for mapping all product types.
    /// </summary>
    public class ProductsMapper : IProductsMapper
    {
        /// <summary>
        /// Type-specific mappers set once in the constructor; the parameterless constructor
        /// supplies the default implementations.
        /// </summary>
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IProductMixMapper _productMixMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductsMapper" /> class.
        /// </summary>
        public ProductsMapper()
            : this(new ChemicalMapper(), new FertilizerMapper(), new CropVarietyMapper(), new ProductMixMapper())
        {
        }

        /// <summary>
        /// Lets substitute mappers be injected; the arguments are stored without null checks, so a
        /// null mapper only fails when a Map call reaches it.
        /// </summary>
        public ProductsMapper(IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper, ICropVarietyMapper cropVarietyMapper, IProductMixMapper productMixMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _productMixMapper = productMixMapper;
        }

        /// <summary>
        ///     Maps the specified catalog.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <returns></returns>
        public Products Map(Catalog catalog)
        {
            // The catalog must not be null; catalog.Products is passed to all four mappers, and
            // each returned list is assigned to the container as it is.
            var products = new Products
            {
                Chemicals = _chemicalMapper.Map(catalog, catalog.Products),
                CropVarieties = _cropVarietyMapper.Map(catalog, catalog.Products),
                Fertilizers = _fertilizerMapper.Map(catalog, catalog.Products),
                ProductMixes = _productMixMapper.Map(catalog, catalog.Products)
            };

            return products;
        }

        /// <summary>
        ///     Maps the specified catalog.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        public Products Map(Catalog catalog, Product product)
        {
            // The lists start empty, so for types this product does not map to, callers get an
            // empty list rather than null.
            var products = new Products
            {
                Chemicals = new List<Chemical>(),
                Fertilizers = new List<Fertilizer>(),
                CropVarieties = new List<CropVariety>(),
                ProductMixes = new List<ProductMix>()
            };

            // A null result from any mapper is simply skipped, so the product appears only in the
            // lists whose mapper returned something for it.
            var chemical = _chemicalMapper.Map(catalog, product, false);
            if (chemical != null)
            {
                products.Chemicals.Add(chemical);
            }

            var fertilizer = _fertilizerMapper.Map(catalog, product, false);
            if (fertilizer != null)
            {
                products.Fertilizers.Add(fertilizer);
            }

            var cropVariety = _cropVarietyMapper.Map(catalog, product);
            if (cropVariety != null)
            {
                products.CropVarieties.Add(cropVariety);
            }

            var productMix = _productMixMapper.Map(catalog, product);
            if (productMix != null)
            {
                products.ProductMixes.Add(productMix);
            }

            return products;
        }

        public UniqueEntity MapSingle(Catalog catalog, Product product)
        {
            // Maps the product into all four lists and then looks it up by its Description through
            // FindProduct, so the returned entity is whichever one that lookup selects from the
            // four lists.
            return Map(catalog, product).FindProduct(product.Description);
        }

        /// <summary>
        ///     Maps the specified related products.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <param name="relatedProducts">The related products.</param>
        /// <returns></returns>
        public Products Map(Catalog catalog, IEnumerable<Product> relatedProducts)
        {
            // Runs the same per-product steps as the single-product overload for each related
            // product and gathers them into one container. relatedProducts must not be null, and
            // repeated products are added again because nothing removes duplicates.
            var products = new Products
                {
                    Chemicals = new List<Chemical>(),
                    Fertilizers = new List<Fertilizer>(),
                    CropVarieties = new List<CropVariety>(),
                    ProductMixes = new List<ProductMix>()
                };

            foreach (var relatedProduct in relatedProducts)
            {
                var chemical = _chemicalMapper.Map(catalog, relatedProduct, false);
                if (chemical != null)
                {
                    products.Chemicals.Add(chemical);
                }

                var fertilizer = _fertilizerMapper.Map(catalog, relatedProduct, false);
                if (fertilizer != null)
                {
                    products.Fertilizers.Add(fertilizer);
                }

                var cropVariety = _cropVarietyMapper.Map(catalog, relatedProduct);
                if (cropVariety != null)
                {
                    products.CropVarieties.Add(cropVariety);
                }

                var productMix = _productMixMapper.Map(catalog, relatedProduct);
                if (productMix != null)
                {
                    products.ProductMixes.Add(productMix);
                }
            }

            return products;
        }
    }
}
