using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The products of a setup, by kind.
    /// </summary>
    public class Products
    {
        public Products()
        {
            Chemicals = new List<Chemical>();
            CropVarieties = new List<CropVariety>();
            Fertilizers = new List<Fertilizer>();
            ProductMixes = new List<ProductMix>();
            TankFillCalculatorMixes = new List<TankFillCalculatorMix>();
        }

        public List<Chemical> Chemicals { get; set; }

        public List<CropVariety> CropVarieties { get; set; }

        public List<Fertilizer> Fertilizers { get; set; }

        public List<ProductMix> ProductMixes { get; set; }

        public List<TankFillCalculatorMix> TankFillCalculatorMixes { get; set; }

        /// <summary>
        /// Looks the id up among chemicals, fertilizers, varieties and mixes, in that order; null
        /// when none has it.
        /// </summary>
        public UniqueEntity FindProduct(Guid id)
        {
            return AllProducts().FirstOrDefault(x => x != null && x.Id == id);
        }

        /// <summary>
        /// Looks the name up in the same order as FindProduct(Guid); null when none has it.
        /// </summary>
        public UniqueEntity FindProduct(string name)
        {
            return AllProducts().FirstOrDefault(x => x != null && x.Name == name);
        }

        private IEnumerable<UniqueEntity> AllProducts()
        {
            return Chemicals.Cast<UniqueEntity>()
                .Concat(Fertilizers)
                .Concat(CropVarieties)
                .Concat(ProductMixes);
        }
    }
}
