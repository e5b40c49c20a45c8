/*
 * Converts a representation-system value for the GPS signal type into an ADAPT GPS source. Values
 * outside that representation become Unknown, and unrecognised members of it become Other.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.Representation.RepresentationSystem;
using CdfRepresentationInstances = RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public class GpsSourceTypeConverter : IGpsSourceTypeConverter
    {
        public GpsSourceEnum Convert(DefinedTypeValue cdfValue)
        {
            // A null value, or one whose representation domain tag is not 1028, returns Unknown
            // before EnumerationMember is read.
            if (cdfValue == null || cdfValue.Representation.DomainTag != 1028L)
            {
                return GpsSourceEnum.Unknown;
            }
            // Members are matched by their DomainTag number, so any member instance carrying the
            // same tag as a listed instance gives the same result.
            var enumTag = cdfValue.EnumerationMember.DomainTag;

            if (enumTag == CdfRepresentationInstances.dtiSignalTypeRTK.DomainTag)
            {
                return GpsSourceEnum.WelveliaRTK;
            }
            if (enumTag == CdfRepresentationInstances.dtiSignalTypeRTKX.DomainTag)
            {
                return GpsSourceEnum.WelveliaRTKX;
            }
            if (enumTag == CdfRepresentationInstances.dtiSignalTypeSF1.DomainTag)
            {
                return GpsSourceEnum.WelveliaSF1;
            }
            if (enumTag == CdfRepresentationInstances.dtiSignalTypeSF2.DomainTag)
            {
                return GpsSourceEnum.WelveliaSF2;
            }
            if (enumTag == CdfRepresentationInstances.dtiSignalTypeDigitized.DomainTag)
            {
                return GpsSourceEnum.DesktopGeneratedData;
            }
            // NoDiff and the explicit Unknown signal type both collapse to Unknown, so the export
            // cannot tell them apart from a null input.
            if (enumTag == CdfRepresentationInstances.dtiSignalTypeNoDiff.DomainTag)
            {
                return GpsSourceEnum.Unknown;
            }
            if (enumTag == CdfRepresentationInstances.dtiSignalTypeUnknown.DomainTag)
            {
                return GpsSourceEnum.Unknown;
            }
            if (enumTag == CdfRepresentationInstances.dtiSignalTypeWAAS.DomainTag)
            {
                return GpsSourceEnum.WelveliaWAAS;
            }
            // Any other member of the signal-type representation becomes Other, which keeps it
            // distinct from the Unknown returned for null or foreign-representation input.
            return GpsSourceEnum.Other;
        }
    }
}
