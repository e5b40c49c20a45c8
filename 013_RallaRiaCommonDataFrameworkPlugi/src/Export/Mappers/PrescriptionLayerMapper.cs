/*
 * Converts a setup-model prescription layer into the card-model one. The injected spatial item
 * mapper creates the result and fills the fields shared by spatial items. The product goes through
 * a product mapper that dispatches on product kind. The four rate limits pass through
 * VariableNumberConverter, while rates, units of measure and variable representation are copied as
 * they are.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using PrescriptionLayer = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.PrescriptionLayer;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class PrescriptionLayerMapper : IPrescriptionLayerMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IGSixProductMapper _productMapper;

        public PrescriptionLayerMapper()
            : this(new SpatialItemMapper(), new GSixProductMapper())
        {
        }

        public PrescriptionLayerMapper(ISpatialItemMapper spatialItemMapper, IGSixProductMapper productMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _productMapper = productMapper;
        }

        public PrescriptionLayer Map(ObjectModel.Setup.PrescriptionLayer prescriptionLayer)
        {
            if (prescriptionLayer == null)
            {
                return null;
            }

            // This call must come first because it creates the object that every later line writes
            // to.
            var cardPrescriptionLayer = _spatialItemMapper.Map<ObjectModel.Setup.PrescriptionLayer, PrescriptionLayer>(prescriptionLayer);
            // With the default GSixProductMapper, a null product, or one that is not a Chemical,
            // CropVariety or Fertilizer, leaves Product null.
            cardPrescriptionLayer.Product = _productMapper.Map(prescriptionLayer.Product);
            // Rates is assigned without conversion, unlike the four single rates that follow.
            cardPrescriptionLayer.Rates = prescriptionLayer.Rates;
            cardPrescriptionLayer.OutOfFieldRate = VariableNumberConverter.Convert(prescriptionLayer.OutOfFieldRate);
            cardPrescriptionLayer.LossOfGPSRate = VariableNumberConverter.Convert(prescriptionLayer.LossOfGPSRate);
            cardPrescriptionLayer.MinimumRate = VariableNumberConverter.Convert(prescriptionLayer.MinimumRate);
            cardPrescriptionLayer.MaximmumRate = VariableNumberConverter.Convert(prescriptionLayer.MaximmumRate);
            cardPrescriptionLayer.SourceUnitOfMeasure = prescriptionLayer.SourceUnitOfMeasure;
            cardPrescriptionLayer.TargetUnitOfMeasure = prescriptionLayer.TargetUnitOfMeasure;
            cardPrescriptionLayer.VariableRepresentation = prescriptionLayer.VariableRepresentation;

            return cardPrescriptionLayer;
        }
    }
}
