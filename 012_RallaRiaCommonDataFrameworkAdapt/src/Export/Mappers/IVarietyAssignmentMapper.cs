using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Implementations add their results to the supplied catalog rather than returning them.
    /// </summary>
    public interface IVarietyAssignmentMapper
    {
        /// <summary>
        /// Map a collection of CDF variety assignments to ADAPT.
        /// </summary>
        void Map(IEnumerable<VarietyAssignment> varietyAssignments, Catalog catalog);
    }
}
