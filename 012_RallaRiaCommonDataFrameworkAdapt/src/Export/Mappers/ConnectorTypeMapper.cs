/*
 * Converts a hitch connection defined-type value into the ADAPT connector type by comparing its
 * enumeration member with known instances, falling back to None.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ConnectorTypeMapper : IConnectorTypeMapper
    {
        public ConnectorTypeEnum Map(DefinedTypeValue connectionType)
        {
            // A missing connection type gives None, the same result as an unrecognised one.
            if (connectionType == null)
            {
                return ConnectorTypeEnum.None;
            }

            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch)
            {
                return ConnectorTypeEnum.PivotWagon;
            }

            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiDrawbar)
            {
                return ConnectorTypeEnum.Drawbar;
            }

            // Both the general and the front rigid three-point instances collapse into one
            // ThreePointHitch value.
            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiThreePoint ||
                connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint)
            {
                return ConnectorTypeEnum.ThreePointHitch;
            }

            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearTwoPoint)
            {
                return ConnectorTypeEnum.TwoPointHitch;
            }

            // Any other member lands here, so callers cannot tell an unknown hitch from no hitch.
            return ConnectorTypeEnum.None;
        }
    }
}
