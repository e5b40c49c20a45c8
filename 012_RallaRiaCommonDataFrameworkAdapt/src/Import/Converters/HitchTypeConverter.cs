using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    /// <summary>
    /// The reverse of the export conversion: a three-point hitch becomes a front rigid three-point
    /// hitch when the implement's control point lies ahead (a positive inline offset), otherwise a
    /// plain three-point hitch. Other becomes a drawbar, and an unknown hitch gives null.
    /// </summary>
    public class HitchTypeConverter : IHitchTypeConverter
    {
        public RepresentationSystem.DefinedTypeValue Convert(HitchPoint hitchPoint, bool hasPositiveInlineOffset)
        {
            if (hitchPoint == null)
            {
                return null;
            }

            RepresentationSystem.EnumerationMember member;
            switch (hitchPoint.HitchTypeEnum)
            {
                case HitchTypeEnum.TwoPoint:
                    member = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRearTwoPoint;
                    break;
                case HitchTypeEnum.ThreePoint:
                    member = hasPositiveInlineOffset
                        ? RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint
                        : RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiThreePoint;
                    break;
                case HitchTypeEnum.Pivot:
                    member = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch;
                    break;
                case HitchTypeEnum.Other:
                    member = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDrawbar;
                    break;
                default:
                    return null;
            }

            return new RepresentationSystem.DefinedTypeValue(RepresentationSystem.RepresentationInstanceList.dtHitchType, member);
        }
    }
}
