/*
 * Declares the export contract that turns framework PrescriptionLayer objects into ADAPT
 * Prescription objects, taking an ADAPT Logistics Field and the Catalog alongside.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IPrescriptionMapper
    {
        /// <summary>
        /// Field is fully qualified because both the framework Setup and the ADAPT Logistics
        /// namespaces are imported here.
        /// </summary>
        List<Prescription> Map(List<PrescriptionLayer> prescriptions, AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, Catalog catalog);
    }
}
