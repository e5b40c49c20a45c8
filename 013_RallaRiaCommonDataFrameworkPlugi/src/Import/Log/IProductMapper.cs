/*
 * Converts card-model fertilizers and chemicals into setup-model products. Each kind has a
 * single-item overload and a collection overload, and all four take the ISetupModel being built.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Chemical = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Chemical;
using Fertilizer = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Fertilizer;
using CDFChemical = RallaRia.CommonDataFramework.ObjectModel.Setup.Chemical;
using CDFFertilizer = RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IProductMapper
    {
        List<CDFFertilizer> Map(ICollection<Fertilizer> fertilizers, ISetupModel setupModel);

        CDFFertilizer Map(Fertilizer fertilizer, ISetupModel setupModel);

        /// <summary>
        /// Overloads are chosen by element type, so an ICollection of Fertilizer and an ICollection
        /// of Chemical reach different methods.
        /// </summary>
        List<CDFChemical> Map(ICollection<Chemical> chemials, ISetupModel setupModel);

        CDFChemical Map(Chemical chemical, ISetupModel setupModel);
    }
}
