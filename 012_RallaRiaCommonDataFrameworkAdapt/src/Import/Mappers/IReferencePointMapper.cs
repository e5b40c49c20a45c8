/*
 * Contract that maps three ADAPT numeric offsets to an ImplementOffsetReceiverPoint, and an ADAPT
 * reference point to a setup-model one.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IReferencePointMapper
    {
        ImplementOffsetReceiverPoint MapToOffsetReceiverPoint(NumericRepresentationValue gpsReceiverZOffset, NumericRepresentationValue inlineOffset, NumericRepresentationValue lateralOffset);
        /// <summary>
        /// Both types are fully qualified because the two imported namespaces each define
        /// ReferencePoint.
        /// </summary>
        ObjectModel.Setup.ReferencePoint Map(AgGateway.ADAPT.ApplicationDataModel.Equipment.ReferencePoint referencePoint);
    }
}
