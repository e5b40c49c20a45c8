/*
 * Defines how a list of setup-model tank fill calculator mixes becomes a list of card-model
 * TankFillCalculatorMix objects; no single-item overload exists.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFTankFillCalculatorMix = RallaRia.CommonDataFramework.ObjectModel.Setup.TankFillCalculatorMix;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface ITankFillCalculatorMixMapper
    {
        List<TankFillCalculatorMix> Map(List<CDFTankFillCalculatorMix> tankFillCalculatorMixes);
    }
}
