/*
 * Defines how setup-model sequence definitions become card-model SequenceDefinition objects.
 * Overloads cover a single definition and a list, and the compiler picks one by the argument's
 * type.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFSequenceDefinition = RallaRia.CommonDataFramework.ObjectModel.Setup.SequenceDefinition;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface ISequenceDefinitionMapper
    {
        SequenceDefinition Map(CDFSequenceDefinition sequenceDefinition);

        List<SequenceDefinition> Map(List<CDFSequenceDefinition> sequenceDefinitions);
    }
}
