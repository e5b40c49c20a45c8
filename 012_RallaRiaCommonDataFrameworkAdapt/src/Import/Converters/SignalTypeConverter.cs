/*
 * Converts an ADAPT GPS source value into a representation-system DefinedTypeValue for signal
 * type. Convert pairs the dtSignalType representation with the enumeration member that ConvertEnum
 * picks from a switch over GpsSourceEnum.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    /// <summary>
    /// Has no fields, so the result depends only on the argument passed to Convert.
    /// </summary>
    public class SignalTypeConverter : ISignalTypeConverter
    {
        public DefinedTypeValue Convert(GpsSourceEnum adaptValue)
        {
            // Each call builds a new DefinedTypeValue.
            return new DefinedTypeValue(
                RepresentationInstanceList.dtSignalType,
                ConvertEnum(adaptValue));
        }

        
        /// <summary>
        /// Map between the ADAPT defined enumeration and the signal types from the representation system
        /// </summary>
        /// <param name="adaptValue">The ADAPT enumeration type</param>
        /// <returns> The member from the representation system</returns>
        private EnumerationMember ConvertEnum(GpsSourceEnum adaptValue)
        {
            switch (adaptValue)
            {
                // The five Welvelia sources each map to their own signal type member.
                case GpsSourceEnum.WelveliaRTK:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeRTK;
                case GpsSourceEnum.WelveliaRTKX:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeRTKX;
                case GpsSourceEnum.WelveliaSF1:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeSF1;
                case GpsSourceEnum.WelveliaSF2:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeSF2;
                case GpsSourceEnum.WelveliaWAAS:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeWAAS;
                // These four sources share the Digitized member.
                case GpsSourceEnum.Drawn:
                case GpsSourceEnum.ManualInput:
                case GpsSourceEnum.SimulateMode:
                case GpsSourceEnum.DesktopGeneratedData:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeDigitized;
                // Any value not listed above falls to Unknown rather than throwing.
                default: 
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown;
            }
        }
    }
}
