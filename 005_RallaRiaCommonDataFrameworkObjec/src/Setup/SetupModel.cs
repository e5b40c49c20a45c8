/*
 * Holds the lists that make up a setup and finds products, product types and product details by
 * Guid. The constructor fills every collection, as well as Guidance and Products, so callers can
 * add items at once, though the public setters can still put null back. Each public Find method
 * picks one list and hands it to the private generic Find, which does the search and turns a null
 * list into a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The setup of a card. Every list starts empty, and the Find methods give null for an
    /// unknown id.
    /// </summary>
    public class SetupModel : ISetupModel
    {
        public SetupModel()
        {
            Boundaries = new List<Boundary>();
            Brands = new List<Brand>();
            ChemicalTypes = new List<ProductType>();
            Clients = new List<Client>();
            Crops = new List<Crop>();
            Farms = new List<Farm>();
            FertilizerTypes = new List<ProductType>();
            Fields = new List<Field>();
            // Guidance and Products are single objects rather than lists; Products builds its own
            // empty lists of chemicals, fertilizers, varieties and mixes.
            Guidance = new Guidance();
            ImplementModels = new List<ImplementModel>();
            Implements = new List<Implement>();
            ImplementTypes = new List<ImplementType>();
            Jobs = new List<Job>();
            MachineModels = new List<MachineModel>();
            Machines = new List<Machine>();
            MachineTypes = new List<MachineType>();
            Operators = new List<Operator>();
            ProductDetails = new List<ProductDetails>();
            Products = new Products();
            Tasks = new List<Task>();
            VarietyLocator = new List<VarietyLocator>();
        }

        public List<Boundary> Boundaries { get; set; }

        public List<Brand> Brands { get; set; }

        public List<ProductType> ChemicalTypes { get; set; }

        public List<Client> Clients { get; set; }

        public List<Crop> Crops { get; set; }

        public List<Farm> Farms { get; set; }

        public List<ProductType> FertilizerTypes { get; set; }

        public List<Field> Fields { get; set; }

        public Guidance Guidance { get; set; }

        public List<ImplementModel> ImplementModels { get; set; }

        public List<Implement> Implements { get; set; }

        public List<ImplementType> ImplementTypes { get; set; }

        public List<Job> Jobs { get; set; }

        public List<MachineModel> MachineModels { get; set; }

        public List<Machine> Machines { get; set; }

        public List<MachineType> MachineTypes { get; set; }

        public List<Operator> Operators { get; set; }

        public List<ProductDetails> ProductDetails { get; set; }

        public Products Products { get; set; }

        public List<Task> Tasks { get; set; }

        public List<VarietyLocator> VarietyLocator { get; set; }

        public Chemical FindChemical(Guid id)
        {
            // Products is checked first because its setter accepts null; the null list then
            // reaches Find, which returns null instead of throwing.
            return Find(Products == null ? null : Products.Chemicals, id);
        }

        public ProductType FindChemicalType(Guid id)
        {
            // Chemical and fertilizer types share the ProductType class but sit in separate lists,
            // so a fertilizer type's id is not found here.
            return Find(ChemicalTypes, id);
        }

        public Fertilizer FindFertilizer(Guid id)
        {
            return Find(Products == null ? null : Products.Fertilizers, id);
        }

        public ProductType FindFertilizerType(Guid id)
        {
            return Find(FertilizerTypes, id);
        }

        public ProductDetails FindProductDetails(Guid id)
        {
            return Find(ProductDetails, id);
        }

        public ProductMix FindProductMix(Guid id)
        {
            return Find(Products == null ? null : Products.ProductMixes, id);
        }

        /// <summary>
        /// Returns the first match, so with duplicate ids the earliest entry wins, and null entries
        /// are skipped. An entry whose Id was never set holds Guid.Empty, so looking up Guid.Empty
        /// returns the first such entry.
        /// </summary>
        private static T Find<T>(IEnumerable<T> items, Guid id) where T : UniqueEntity
        {
            return items == null ? null : items.FirstOrDefault(x => x != null && x.Id == id);
        }
    }
}
