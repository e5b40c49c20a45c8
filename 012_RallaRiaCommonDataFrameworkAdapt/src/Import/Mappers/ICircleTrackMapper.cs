/*
 * Declares the import contract that turns ADAPT CenterPivot guidance items into framework
 * CircleTrack objects, given the Catalog and the framework Field list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ICircleTrackMapper
    {
        List<CircleTrack> Map(List<CenterPivot> centerPivots, Catalog catalog, List<Field> fields);
    }
}
