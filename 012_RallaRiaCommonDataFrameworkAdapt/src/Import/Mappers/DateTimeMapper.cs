/*
 * Picks one date from ADAPT time scopes for a given date context. Each matching scope yields the
 * later of its two stamps, or whichever one is set. The list method returns the latest of these,
 * or null when no scope matches or has a stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class DateTimeMapper : IDateTimeMapper
    {
        public DateTime? Map(List<TimeScope> timeScopes, DateContextEnum dateContext)
        {
            var dates = timeScopes.Select(t => Map(t, dateContext)).Where(x => x.HasValue).ToList();
            if (!dates.Any()) return null;
            if (dates.Count() > 1) return dates.Max();
            return dates.First();
        }

        public DateTime? Map(TimeScope timeStamp, DateContextEnum dateContext)
        {
            if (timeStamp.DateContext != dateContext) return null;

            var startDate = timeStamp.TimeStamp1;
            var endDate = timeStamp.TimeStamp2;

            if (!startDate.HasValue && !endDate.HasValue) return null;
            if (!endDate.HasValue) return startDate;
            if (!startDate.HasValue) return endDate;
            return (startDate > endDate) ? startDate : endDate;
        }
    }
}
