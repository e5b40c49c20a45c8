using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Exports a CDF CircleTrack to a Card CircleTrack
    /// </summary>
    public interface ICircleTrackMapper
    {
        /// <summary>
        /// Maps the specified circle tracks.
        /// </summary>
        /// <param name="CircleTracks">The circle tracks.</param>
        /// <returns></returns>
        List<CircleTrack> Map(List<ObjectModel.Setup.CircleTrack> CircleTracks);
    }
}
