/*
 * Defines how setup-model operators become card-model Operator objects on export, either one at a
 * time or as a whole list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IOperatorMapper
    {
        List<Operator> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Operator> operators);
        Operator Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Operator cdfOperator);
    }
}
