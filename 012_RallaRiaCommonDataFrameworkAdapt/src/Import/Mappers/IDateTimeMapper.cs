/*
 * Declares the import contract that derives a nullable DateTime for a given DateContextEnum from
 * one TimeScope or from a list of them.
 */
using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IDateTimeMapper
    {
        DateTime? Map(List<TimeScope> timeScopes, DateContextEnum dateContext);
        DateTime? Map(TimeScope timeStamp, DateContextEnum dateContext);
    }
}
