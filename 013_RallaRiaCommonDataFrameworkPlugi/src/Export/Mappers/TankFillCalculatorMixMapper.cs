/*
 * Converts a list of setup tank-fill calculator mixes into card-model mixes. Each mix starts from
 * the unique-entity mapper's base copy. It then gets its planned area, target rate and tank size
 * through the variable-number converter, and its product mix through the injected product-mix
 * mapper. Only the list method is public; the per-item method is private.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using TankFillCalculatorMix = Setup.TankFillCalculatorMix;

    public class TankFillCalculatorMixMapper : ITankFillCalculatorMixMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IProductMixMapper _productMixMapper;

        public TankFillCalculatorMixMapper() : this(new UniqueEntityMapper(), new ProductMixMapper()) { }

        public TankFillCalculatorMixMapper(IUniqueEntityMapper uniqueEntityMapper, IProductMixMapper productMixMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _productMixMapper = productMixMapper;
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.TankFillCalculatorMix> Map(List<TankFillCalculatorMix> tankFillCalculatorMixes)
        {
            // A null list yields an empty list, not null.
            if (tankFillCalculatorMixes == null)
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.TankFillCalculatorMix>();

            return tankFillCalculatorMixes.Select(Map).ToList();
        }

        /// <summary>
        /// Has no null check of its own. A null element reaches the unique-entity mapper, which
        /// throws ArgumentNullException, so a single null entry stops the whole list.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.TankFillCalculatorMix Map(TankFillCalculatorMix cdfTankFillMix)
        {
            var adaptTankFillMix = _uniqueEntityMapper.Map<TankFillCalculatorMix, RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.TankFillCalculatorMix>(cdfTankFillMix);

            // Converters is written with its namespace because this file does not import the
            // Converters namespace; the name resolves relative to the enclosing Export namespace.
            adaptTankFillMix.PlannedArea = Converters.VariableNumberConverter.Convert(cdfTankFillMix.PlannedArea);
            adaptTankFillMix.PlannedTargetRate = Converters.VariableNumberConverter.Convert(cdfTankFillMix.PlannedTargetRate);
            adaptTankFillMix.PlannedTankSize = Converters.VariableNumberConverter.Convert(cdfTankFillMix.PlannedTankSize);
            adaptTankFillMix.ProductMix = _productMixMapper.Map(cdfTankFillMix.ProductMix);

            return adaptTankFillMix;
        }
    }
}
