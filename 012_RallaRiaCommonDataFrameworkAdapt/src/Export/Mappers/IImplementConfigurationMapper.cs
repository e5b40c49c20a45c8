/*
 * Declares the export contract that produces an ADAPT ImplementConfiguration in one of two ways:
 * from a logged Frame identified by a Guid, or from a setup ImplementDefinition plus Implement.
 * Both overloads take the Catalog and an int implementReferenceId.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using CDF = RallaRia.CommonDataFramework.ObjectModel;
using DeviceConfiguration = AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceConfiguration;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IImplementConfigurationMapper
    {
        ImplementConfiguration Map(Catalog catalog, Frame frame, Guid uniqueFrameId, int implementReferenceId);
        /// <summary>
        /// Only this overload receives the Context value isSetupOrDoc; the Frame overload has no
        /// such argument.
        /// </summary>
        ImplementConfiguration Map(Catalog catalog, ImplementDefinition implementDefinition, Implement cdfImplement,
            int implementReferenceId, Context isSetupOrDoc);
    }
}
