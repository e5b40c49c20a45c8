/*
 * Finds when a set of time scopes was last modified, using the latest Modified timestamp and
 * falling back to today's date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class TimeScopeExtensions
    {
        public static DateTime GetLastModified(this IEnumerable<TimeScope> timeScopes)
        {
            if (timeScopes == null || !timeScopes.Any(x => x.DateContext == DateContextEnum.Modified))
            {
                return DateTime.Today;
            }

            // A Modified scope with no TimeStamp1 counts as DateTime.MinValue, so if none has a
            // timestamp the result is MinValue, not today.
            return timeScopes.Where(x => x.DateContext == DateContextEnum.Modified)
                .Max(x => x.TimeStamp1.GetValueOrDefault());
        }
    }
}
