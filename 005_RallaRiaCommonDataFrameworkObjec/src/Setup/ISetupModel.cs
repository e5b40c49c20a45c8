/*
 * Contract for the whole setup: settable lists of each entity kind, single guidance and product
 * holders, and lookups by Guid for chemicals, fertilizers, their types and product details.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The setup of a card: clients, farms, fields, fleet, products, guidance and jobs.
    /// </summary>
    public interface ISetupModel
    {
        List<Boundary> Boundaries { get; set; }

        List<Brand> Brands { get; set; }

        List<Client> Clients { get; set; }

        List<Crop> Crops { get; set; }

        List<Farm> Farms { get; set; }

        List<Field> Fields { get; set; }

        Guidance Guidance { get; set; }

        List<ImplementModel> ImplementModels { get; set; }

        List<Implement> Implements { get; set; }

        List<Job> Jobs { get; set; }

        List<MachineModel> MachineModels { get; set; }

        List<Machine> Machines { get; set; }

        List<MachineType> MachineTypes { get; set; }

        List<Operator> Operators { get; set; }

        Products Products { get; set; }

        List<Task> Tasks { get; set; }

        List<VarietyLocator> VarietyLocator { get; set; }

        /// <summary>
        /// Chemical and fertilizer types share the ProductType class and are kept apart only by
        /// which list holds them.
        /// </summary>
        List<ProductType> ChemicalTypes { get; set; }

        List<ProductType> FertilizerTypes { get; set; }

        List<ProductDetails> ProductDetails { get; set; }

        /// <summary>
        /// The Find methods take a Guid; what they return when no item matches is left to the
        /// implementation.
        /// </summary>
        Chemical FindChemical(Guid id);

        ProductType FindChemicalType(Guid id);

        Fertilizer FindFertilizer(Guid id);

        ProductType FindFertilizerType(Guid id);

        ProductDetails FindProductDetails(Guid id);
    }
}
