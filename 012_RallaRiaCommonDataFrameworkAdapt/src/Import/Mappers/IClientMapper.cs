/*
 * Declares the import contract that maps ADAPT Grower objects to framework Client objects, singly
 * or as a list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IClientMapper
    {
        List<Client> Map(List<Grower> growers);
        Client Map(Grower grower);
    }
}
