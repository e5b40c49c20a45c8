/*
 * Contract for turning ADAPT shape points into setup-model Point objects, singly or as a list.
 * Both Point types are fully qualified because both imported namespaces define the name.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IPointMapper
    {
        ObjectModel.Setup.Point Map(AgGateway.ADAPT.ApplicationDataModel.Shapes.Point point);
        List<ObjectModel.Setup.Point> Map(List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> point);
    }
}
