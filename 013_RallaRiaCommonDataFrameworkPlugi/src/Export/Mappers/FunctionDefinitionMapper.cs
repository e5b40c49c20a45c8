/*
 * Converts framework function definitions into card-model ones field by field, with no injected
 * dependencies. Action and type go through DefinedTypeValueConverter, and distance, time and value
 * go through VariableNumberConverter.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using FunctionDefinition = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.FunctionDefinition;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class FunctionDefinitionMapper : IFunctionDefinitionMapper
    {
        /// <summary>
        /// A null list returns an empty list. Otherwise each element maps, in order, to a new card
        /// definition.
        /// </summary>
        public List<FunctionDefinition> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.FunctionDefinition> functionDefinitions)
        {
            if (functionDefinitions == null)
            {
                return new List<FunctionDefinition>();
            }
            return functionDefinitions.Select(Map).ToList();
        }

        /// <summary>
        /// Elements are read without a null check, so every entry in the list must be non-null. All
        /// five target properties come from static converters, so the mapper keeps no state between
        /// calls.
        /// </summary>
        private FunctionDefinition Map(RallaRia.CommonDataFramework.ObjectModel.Setup.FunctionDefinition functionDefinition)
        {
            return new FunctionDefinition
            {
                FunctionAction = DefinedTypeValueConverter.Convert(functionDefinition.FunctionAction),
                FunctionActivationDistance = VariableNumberConverter.Convert(functionDefinition.FunctionActivationDistance),
                FunctionActivationTime = VariableNumberConverter.Convert(functionDefinition.FunctionActivationTime),
                FunctionType = DefinedTypeValueConverter.Convert(functionDefinition.FunctionType),
                FunctionValue = VariableNumberConverter.Convert(functionDefinition.FunctionValue)
            };
        }
    }
}
