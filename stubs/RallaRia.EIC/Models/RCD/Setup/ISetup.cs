// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the setup (resources) of a card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Setup
{
    public interface ISetup
    {
        List<IClient> Clients { get; set; }

        List<IFarm> Farms { get; set; }

        List<IField> Fields { get; set; }

        List<ICrop> Crops { get; set; }

        List<IChemical> Chemicals { get; set; }

        List<IFertilizer> Fertilizers { get; set; }

        List<IProduct> Products { get; set; }

        List<IProductMix> ProductMixes { get; set; }

        List<IOperator> Operators { get; set; }

        List<IMachine> Machines { get; set; }

        List<IImplement> Implements { get; set; }

        List<ITask> Tasks { get; set; }

        List<IProductType> ChemicalTypes { get; set; }

        List<IProductType> FertilizerTypes { get; set; }

        List<IProductType> MachineTypes { get; set; }

        List<IProductType> ImplementTypes { get; set; }

        IClient FindClient(Guid id);

        IFarm FindFarm(Guid id);

        IField FindField(Guid id);

        IChemical FindChemical(Guid id);

        IProductType FindChemicalType(Guid id);

        IFertilizer FindFertilizer(Guid id);

        IProductType FindFertilizerType(Guid id);

        IMachine FindMachine(Guid id);

        IProductType FindMachineType(Guid id);

        IImplement FindImplement(Guid id);

        IProductType FindImplementType(Guid id);

        IOperator FindOperator(Guid id);

        IProductMix FindProductMix(Guid id);

        ICropVariety FindCropVariety(Guid id);
    }
}
