// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the setup (resources) of a card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using System.Collections.Generic;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    /// <summary>
    /// The setup of a card profile; the finders look items up by their ID.
    /// </summary>
    public class Setup : ISetup
    {
        public List<IClient> Clients { get; set; } = new List<IClient>();

        public List<IFarm> Farms { get; set; } = new List<IFarm>();

        public List<IField> Fields { get; set; } = new List<IField>();

        public List<ICrop> Crops { get; set; } = new List<ICrop>();

        public List<IChemical> Chemicals { get; set; } = new List<IChemical>();

        public List<IFertilizer> Fertilizers { get; set; } = new List<IFertilizer>();

        public List<IProduct> Products { get; set; } = new List<IProduct>();

        public List<IProductMix> ProductMixes { get; set; } = new List<IProductMix>();

        public List<IOperator> Operators { get; set; } = new List<IOperator>();

        public List<IMachine> Machines { get; set; } = new List<IMachine>();

        public List<IImplement> Implements { get; set; } = new List<IImplement>();

        public List<ITask> Tasks { get; set; } = new List<ITask>();

        public List<IProductType> ChemicalTypes { get; set; } = new List<IProductType>();

        public List<IProductType> FertilizerTypes { get; set; } = new List<IProductType>();

        public List<IProductType> MachineTypes { get; set; } = new List<IProductType>();

        public List<IProductType> ImplementTypes { get; set; } = new List<IProductType>();

        public IClient FindClient(Guid id)
        {
            return Clients.FirstOrDefault(o => o.ID == id);
        }

        public IFarm FindFarm(Guid id)
        {
            return Farms.FirstOrDefault(o => o.ID == id);
        }

        public IField FindField(Guid id)
        {
            return Fields.FirstOrDefault(o => o.ID == id);
        }

        public IChemical FindChemical(Guid id)
        {
            return Chemicals.FirstOrDefault(o => o.ID == id);
        }

        public IProductType FindChemicalType(Guid id)
        {
            return ChemicalTypes.FirstOrDefault(o => o.ID == id);
        }

        public IFertilizer FindFertilizer(Guid id)
        {
            return Fertilizers.FirstOrDefault(o => o.ID == id);
        }

        public IProductType FindFertilizerType(Guid id)
        {
            return FertilizerTypes.FirstOrDefault(o => o.ID == id);
        }

        public IMachine FindMachine(Guid id)
        {
            return Machines.FirstOrDefault(o => o.ID == id);
        }

        public IProductType FindMachineType(Guid id)
        {
            return MachineTypes.FirstOrDefault(o => o.ID == id);
        }

        public IImplement FindImplement(Guid id)
        {
            return Implements.FirstOrDefault(o => o.ID == id);
        }

        public IProductType FindImplementType(Guid id)
        {
            return ImplementTypes.FirstOrDefault(o => o.ID == id);
        }

        public IOperator FindOperator(Guid id)
        {
            return Operators.FirstOrDefault(o => o.ID == id);
        }

        public IProductMix FindProductMix(Guid id)
        {
            return ProductMixes.FirstOrDefault(o => o.ID == id);
        }

        public ICropVariety FindCropVariety(Guid id)
        {
            return Crops.SelectMany(c => c.Varieties).FirstOrDefault(o => o.ID == id);
        }
    }
}
