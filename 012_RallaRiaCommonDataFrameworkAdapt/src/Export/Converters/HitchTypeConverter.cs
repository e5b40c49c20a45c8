/*
 * Converts a representation-system hitch value into an ADAPT hitch type by comparing its
 * enumeration member with the instances in DefinedTypeEnumerationInstanceList.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public class HitchTypeConverter : IHitchTypeConverter
    {
        public HitchTypeEnum Convert(DefinedTypeValue definedTypeValue)
        {
            // A null value gives Unknown, while a non-null value whose member matches nothing
            // gives Other.
            if (definedTypeValue == null)
            {
                return HitchTypeEnum.Unknown;
            }

            if (definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearTwoPoint)
            {
                return HitchTypeEnum.TwoPoint;
            }

            // Both the front rigid three-point and the generic three-point members map to
            // ThreePoint.
            if (definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint ||
                   definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiThreePoint)
            {
                return HitchTypeEnum.ThreePoint;
            }

            if (definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch)
            {
                return HitchTypeEnum.Pivot;
            }

            // Any member not listed above falls through to Other.
            return HitchTypeEnum.Other;
        }
    }
}
