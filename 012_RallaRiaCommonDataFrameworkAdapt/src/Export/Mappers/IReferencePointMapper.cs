/*
 * Declares the export contract that converts a framework setup ReferencePoint into the ADAPT
 * Equipment ReferencePoint of the same name.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using CDFSetup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IReferencePointMapper
    {
        ReferencePoint Map(CDFSetup.ReferencePoint referencePoint);
    }
}
