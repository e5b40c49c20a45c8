/*
 * Declares the reference-entity tree: UniqueReferenceEntity adds a nullable ReferenceId, and
 * Product, Brand, product types, equipment types and user-defined types derive from it. EpaProduct
 * extends Product with a registration number and a classification, and Fertilizer and Chemical
 * extend EpaProduct, each with its own ProductType.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class UniqueReferenceEntity : UniqueEntity
    {
        /// <summary>
        /// Nullable, so an entity without a reference id keeps null rather than 0.
        /// </summary>
        public int? ReferenceId { get; set; }
    }

    public class Product : UniqueReferenceEntity
    {
        public List<ProductDetails> ProductDetails { get; set; }

        public Brand Brand { get; set; }
    }

    public class BoundaryAttribute : DefinedEntity
    {
        public bool IsPassable { get; set; }

        public bool IsDrivenHeadland { get; set; }
    }

    public class Brand : UniqueReferenceEntity
    {
    }

    public class UserDefinedTypeInstance : UniqueReferenceEntity
    {
    }

    public class UserDefinedType : UniqueReferenceEntity
    {
        public List<UserDefinedTypeInstance> UserDefinedTypeInstances { get; set; }

        /// <summary>
        /// Parent links to another UserDefinedType, so types can form a chain, and a null Parent
        /// ends that chain.
        /// </summary>
        public UserDefinedType Parent { get; set; }
    }

    public class ProductType : UniqueReferenceEntity
    {
    }

    public class EquipmentType : UniqueReferenceEntity
    {
    }

    /// <summary>
    /// A machine type lists the ImplementType values that go with it.
    /// </summary>
    public class MachineType : EquipmentType
    {
        public List<ImplementType> ImplementTypes { get; set; }
    }

    public class ImplementType : EquipmentType
    {
    }

    public class EpaProduct : Product
    {
        /// <summary>
        /// Nullable here, so an EpaProduct can leave its classification unset.
        /// </summary>
        public MaterialClassification? MaterialClassification { get; set; }

        public string EpaRegistrationNumber { get; set; }
    }

    public class Fertilizer : EpaProduct
    {
        public ProductType FertilizerType { get; set; }
    }

    public class Chemical : EpaProduct
    {
        /// <summary>
        /// Nullable, so an unknown restriction stays distinct from false.
        /// </summary>
        public bool? IsRestrictedUse { get; set; }

        public ProductType ChemicalType { get; set; }
    }
}
