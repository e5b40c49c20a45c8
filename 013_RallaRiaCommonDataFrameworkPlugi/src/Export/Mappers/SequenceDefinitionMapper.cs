/*
 * Converts setup sequence definitions into card-model ones, one at a time or as a list. Each
 * definition first gets its base unique-entity fields from the injected unique-entity mapper. It
 * then gets its function definitions from the injected function-definition mapper. The list
 * overload applies the single-item method to each element in order.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using System.Collections.Generic;
    using System.Linq;
    using SequenceDefinition = Setup.SequenceDefinition;

    public class SequenceDefinitionMapper : ISequenceDefinitionMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IFunctionDefinitionMapper _functionDefinitionMapper;

        public SequenceDefinitionMapper() : this(new UniqueEntityMapper(), new FunctionDefinitionMapper()) { }

        public SequenceDefinitionMapper(IUniqueEntityMapper uniqueEntityMapper, IFunctionDefinitionMapper functionDefinitionMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _functionDefinitionMapper = functionDefinitionMapper;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.SequenceDefinition Map(SequenceDefinition sequenceDefinition)
        {
            if (sequenceDefinition == null)
                return null;

            // The result object must exist before FunctionDefinitions can be assigned, so this
            // base mapping has to come first.
            var result = _uniqueEntityMapper.Map<SequenceDefinition, RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.SequenceDefinition>(sequenceDefinition);
            result.FunctionDefinitions = _functionDefinitionMapper.Map(sequenceDefinition.FunctionDefinitions);
            return result;
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.SequenceDefinition> Map(List<SequenceDefinition> sequenceDefinitions)
        {
            // A null list gives an empty list. Null elements hit the single-item null check and
            // appear as null entries, so the output keeps its length.
            if (sequenceDefinitions == null)
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.SequenceDefinition>();

            return sequenceDefinitions.Select(Map).ToList();
        }
    }
}
