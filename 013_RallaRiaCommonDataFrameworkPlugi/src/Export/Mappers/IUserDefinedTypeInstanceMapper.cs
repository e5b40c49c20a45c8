/*
 * Defines how setup-model user-defined type instances become card-model UserDefinedTypeInstance
 * objects. One overload takes a list and the other a single instance, so a list mapping can be
 * built from repeated single mappings.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFUserDefinedTypeInstance = RallaRia.CommonDataFramework.ObjectModel.Setup.UserDefinedTypeInstance;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IUserDefinedTypeInstanceMapper
    {
        List<UserDefinedTypeInstance> Map(List<CDFUserDefinedTypeInstance> userDefinedTypeInstances);
        UserDefinedTypeInstance Map(CDFUserDefinedTypeInstance userDefinedTypeInstance);
    }
}
