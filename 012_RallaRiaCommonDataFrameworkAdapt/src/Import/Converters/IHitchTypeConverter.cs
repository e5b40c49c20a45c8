/*
 * Declares the import contract that derives a representation-system DefinedTypeValue from an ADAPT
 * HitchPoint and a flag for a positive inline offset.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    public interface IHitchTypeConverter
    {
        RepresentationSystem.DefinedTypeValue Convert(HitchPoint hitchPoint, bool hasPositiveInlineOffset);
    }
}
