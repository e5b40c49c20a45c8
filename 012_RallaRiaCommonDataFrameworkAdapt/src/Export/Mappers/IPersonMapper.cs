/*
 * Declares the export contract that maps framework Operator objects to ADAPT Person objects,
 * singly or as a list; the @ prefix lets the keyword operator serve as a parameter name.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IPersonMapper
    {
        Person Map(Operator @operator, Catalog catalog);
        List<Person> Map(List<Operator> operators, Catalog catalog);
    }
}
