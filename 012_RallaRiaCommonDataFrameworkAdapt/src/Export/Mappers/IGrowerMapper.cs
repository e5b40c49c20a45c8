/*
 * Declares the export contract that maps framework Client objects to ADAPT Grower objects, one at
 * a time or as a list, given a Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IGrowerMapper
    {
        List<Grower> Map(List<Client> clients, Catalog catalog);
        Grower Map(Client client, Catalog catalog);
    }
}
