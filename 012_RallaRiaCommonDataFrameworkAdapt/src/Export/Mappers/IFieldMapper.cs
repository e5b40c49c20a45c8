/*
 * Declares the export contract that maps framework Field objects to ADAPT Logistics Field objects,
 * singly or as a list, with the Catalog passed to each call.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IFieldMapper
    {
        /// <summary>
        /// The ADAPT Field is written fully qualified because the Field alias above names the
        /// framework Setup type.
        /// </summary>
        List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> Map(List<Field> cdfFields, Catalog catalog);
        AgGateway.ADAPT.ApplicationDataModel.Logistics.Field Map(Field field, Catalog catalog);
    }
}
