/*
 * Declares the export contract that builds an ADAPT TimeScope from an optional DateTime, given the
 * Catalog and a DateContextEnum; the nullable date lets callers pass no value.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ITimeScopeMapper
    {
        TimeScope Map(DateTime? dateTime, Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Common.DateContextEnum dateContext);
    }

}
