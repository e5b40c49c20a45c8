/*
 * Defines how a list of setup-model user-defined types becomes a list of card-model
 * UserDefinedType objects. Only a list overload is declared.
 */
using System.Collections.Generic;
using CDFUserDefinedType = RallaRia.CommonDataFramework.ObjectModel.Setup.UserDefinedType;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IUserDefinedTypeMapper
    {
        List<UserDefinedType> Map(List<CDFUserDefinedType> cdfUserDefinedTypes);
    }
}
