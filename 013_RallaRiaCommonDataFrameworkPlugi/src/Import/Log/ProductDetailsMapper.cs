/*
 * Resolves card-model product details to setup-model product details. An entry the setup model
 * already holds for the same Id is reused; otherwise a new one is created and appended to the
 * setup model. New entries take their base fields from the unique entity mapper, then get their
 * type and value converted from the card-model representations.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using DomainProductDetails = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductDetails;
using ModelProductDetails = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductDetails;
using VariableNumberRepresentation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.VariableNumberRepresentation;
using DefinedValueRepresentation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.DefinedValueRepresentation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ProductDetailsMapper : IProductDetailsMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public ProductDetailsMapper() : this(new UniqueEntityMapper())
        {
        }

        public ProductDetailsMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public List<ModelProductDetails> Map(ICollection<DomainProductDetails> productDetailsCollection, ISetupModel setupModel)
        {
            // Produces one result per input element, in input order; a null collection makes
            // Select throw ArgumentNullException.
            return productDetailsCollection.Select(x => Map(x, setupModel)).ToList();
        }

        public ModelProductDetails Map(DomainProductDetails productDetails, ISetupModel setupModel)
        {
            // The lookup by Id comes first, so creation, and its side effect of adding to
            // setupModel, happen only when no match is found.
            return setupModel.FindProductDetails(productDetails.Id) ?? CreateAndAddProductDetails(productDetails, setupModel);
        }

        private ModelProductDetails CreateAndAddProductDetails(DomainProductDetails productDetails, ISetupModel setupModel)
        {
            var productDetailsModel = _uniqueEntityMapper.Map<DomainProductDetails, ModelProductDetails>(productDetails);

            // These assignments come after the entity mapping, so they replace anything it set on
            // Type and Value.
            productDetailsModel.Type = GetDefinedValue(productDetails.Type);
            productDetailsModel.Value = GetVariableNumber(productDetails.Value);

            if (setupModel.ProductDetails == null)
            {
                // Creates the list on first add, so a setup model with no product details yet can
                // still receive one.
                setupModel.ProductDetails = new List<ModelProductDetails>();
            }

            setupModel.ProductDetails.Add(productDetailsModel);

            return productDetailsModel;
        }

        private VariableNumber GetVariableNumber(VariableNumberRepresentation value)
        {
            if (value == null)
            {
                // A missing card-model value leaves Value null on the result instead of an empty
                // number.
                return null;
            }

            return new VariableNumber(value.Representation, value.SourceUnit, value.Value);
        }

        private DefinedTypeValue GetDefinedValue(DefinedValueRepresentation value)
        {
            if (value == null)
            {
                // Likewise, a missing type leaves Type null.
                return null;
            }

            return new DefinedTypeValue(value.Representation, value.Value);
        }
    }
}
