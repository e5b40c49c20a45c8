/*
 * Contract for turning ADAPT logistics Person records into setup-model Operator objects, as a list
 * or singly. No catalog is needed.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOperatorMapper
    {
        List<Operator> Map(List<Person> persons);
        Operator Map(Person person);
    }
}
