/*
 * Declares three ways to build an equipment configuration into the catalog: from a current and a
 * next frame of a session, or from a hitch type paired with either an implement or a machine
 * configuration.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps the link between two frames, or a hitch, into an equipment configuration.
    /// </summary>
    public interface IEquipmentConfigurationMapper
    {
        /// <summary>
        /// Takes the frame pair together with the session context id.
        /// </summary>
        EquipmentConfiguration Map(Frame currentFrame, Frame nextFrame, Guid sessionContextId, Catalog catalog);
        EquipmentConfiguration Map(DefinedTypeValue hitchTypeValue, ImplementConfiguration implementConfiguration, Catalog catalog);
        EquipmentConfiguration Map(DefinedTypeValue hitchTypeValue, MachineConfiguration machineConfig, Catalog catalog);
    }
}
