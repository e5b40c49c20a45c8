/*
 * Declares the export contract that converts a framework log Offset into an ADAPT Equipment
 * ReferencePoint.
 */
using CDF = RallaRia.CommonDataFramework.ObjectModel.Log;
using Adapt = AgGateway.ADAPT.ApplicationDataModel;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IOffsetMapper
    {
        ReferencePoint Map(CDF.Offset offset);
    }
}
