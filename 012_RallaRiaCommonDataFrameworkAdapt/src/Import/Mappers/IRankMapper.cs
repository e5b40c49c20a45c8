/*
 * Contract that derives a sequence of Rank objects from an already mapped Frame and from
 * Log-namespace working data and working elements.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IRankMapper
    {
        IEnumerable<Rank> Map(Frame frame, IEnumerable<WorkingData> workingData, IEnumerable<WorkingElement> workingElements);
    }
}
