/*
 * Converts object-model machine offsets into CardModel offsets. Distances and offsets go through
 * VariableNumberConverter, and the lateral offset type and non-steering axle location go through
 * DefinedTypeValueConverter. Each connection distance is rebuilt with its connection type and its
 * axle-to-connection offset.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using ConnectionDistance = RallaRia.CommonDataFramework.ObjectModel.Setup.ConnectionDistance;
using MachineOffsets = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineOffsets;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MachineOffsetMapper : IMachineOffsetMapper
    {
        /// <summary>
        /// A null offsets object returns null. Inside a non-null one, ConnectionDistances must be
        /// non-null, because CreateConnectionDistances calls Select on it and Select throws
        /// ArgumentNullException for null.
        /// </summary>
        public CardModel.Models.MachineOffsets Map(MachineOffsets offsets)
        {
            if (offsets == null)
            {
                return null;
            }

            return new CardModel.Models.MachineOffsets
            {
                ConnectionDistances = CreateConnectionDistances(offsets.ConnectionDistances),
                GPSToNonSteeringAxleOffset = VariableNumberConverter.Convert(offsets.GPSToNonSteeringAxleOffset),
                LateralOffsetType = DefinedTypeValueConverter.Convert(offsets.LateralOffsetType),
                MachineReceiverVerticalOffset = VariableNumberConverter.Convert(offsets.MachineReceiverVerticalOffset),
                NonSteeringAxleLocation = DefinedTypeValueConverter.Convert(offsets.NonSteeringAxleLocation),
                ReceiverOffset = VariableNumberConverter.Convert(offsets.ReceiverOffset)
            };
        }

        private List<CardModel.Models.ConnectionDistance> CreateConnectionDistances(IEnumerable<ConnectionDistance> connectionDistances)
        {
            return connectionDistances.Select(CreateConnectionDistance).ToList();
        }

        /// <summary>
        /// Each element is read without a null check, so a null entry in ConnectionDistances throws
        /// NullReferenceException.
        /// </summary>
        private CardModel.Models.ConnectionDistance CreateConnectionDistance(ConnectionDistance connectionDistance)
        {
            return new CardModel.Models.ConnectionDistance
            {
                ConnectionType = DefinedTypeValueConverter.Convert(connectionDistance.ConnectionType),
                NonSteeringAxleToConnectionOffset = VariableNumberConverter.Convert(connectionDistance.NonSteeringAxleToConnectionOffset)
            };
        }
    }
}
