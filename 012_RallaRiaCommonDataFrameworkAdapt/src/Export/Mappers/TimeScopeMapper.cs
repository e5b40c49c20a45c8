/*
 * Builds ADAPT time scopes for single instants and registers each one in the catalog. The nullable
 * overload returns null for a missing date and otherwise delegates.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class TimeScopeMapper : ITimeScopeMapper
    {
        public TimeScope Map(DateTime? dateTime, Catalog catalog, DateContextEnum dateContext )
        {
            return dateTime == null ? null : Map(dateTime.Value, catalog, dateContext);
        }

        /// <summary>
        /// Both timestamps are set to the same instant. Each call adds a new TimeScope to the
        /// catalog, even for a repeated time. The catalog must not be null.
        /// </summary>
        public TimeScope Map(DateTime timeStamp, Catalog catalog, DateContextEnum dateContext)
        {
            TimeScope timeScope = new TimeScope
            {
                TimeStamp1 = timeStamp,
                TimeStamp2 = timeStamp,
                DateContext = dateContext
            };

            // The list is created first when absent, so AddToCollection always has a TimeScopes
            // list in place.
            if (catalog.TimeScopes == null)
                catalog.TimeScopes = new System.Collections.Generic.List<TimeScope>();
            catalog.AddToCollection(timeScope, null);

            return timeScope;
        }

    }
}
