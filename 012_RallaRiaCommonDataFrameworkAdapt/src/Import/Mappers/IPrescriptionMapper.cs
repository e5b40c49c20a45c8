/*
 * Contract that turns one ADAPT logistics field, given the catalog, into a list of setup-model
 * PrescriptionLayer objects. The field comes first and the catalog second.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IPrescriptionMapper
    {
        List<PrescriptionLayer> Map(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field adaptField, Catalog catalog);
    }
}
