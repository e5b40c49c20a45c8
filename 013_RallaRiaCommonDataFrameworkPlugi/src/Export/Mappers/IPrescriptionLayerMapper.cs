/*
 * Defines how one setup-model prescription layer is converted into the card-model
 * PrescriptionLayer; only a single-item overload is declared here.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFPrescriptionLayer = RallaRia.CommonDataFramework.ObjectModel.Setup.PrescriptionLayer;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IPrescriptionLayerMapper
    {
        PrescriptionLayer Map(CDFPrescriptionLayer prescriptionLayer);
    }
}
