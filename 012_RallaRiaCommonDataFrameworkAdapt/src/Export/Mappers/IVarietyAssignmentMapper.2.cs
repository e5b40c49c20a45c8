using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Adds variety assignments to the catalog; returns nothing.
    /// </summary>
    public interface IVarietyAssignmentMapper
    {
        void Map(IEnumerable<VarietyAssignment> varietyAssignments, Catalog catalog);
    }
}
