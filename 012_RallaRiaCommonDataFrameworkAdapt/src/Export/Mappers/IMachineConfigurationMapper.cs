/*
 * Declares the export contract that produces an ADAPT MachineConfiguration either from a setup
 * Machine or from a logged Frame with its Guid. Both overloads take the Catalog and an int
 * machineReferenceId.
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
    public interface IMachineConfigurationMapper
    {
        /// <summary>
        /// The arguments run in a different order from the Frame overload: Catalog, Machine,
        /// reference id, then Context.
        /// </summary>
        MachineConfiguration Map(Catalog catalog, Machine machine, int machineReferenceId, Context isSetupOrDoc);
        MachineConfiguration Map(Catalog catalog, Frame frame, Guid uniqueFrameId, int machineReferenceId);
    }
}
