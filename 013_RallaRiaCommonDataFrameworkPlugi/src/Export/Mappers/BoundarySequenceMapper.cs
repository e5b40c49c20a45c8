/*
 * Converts a setup-model boundary sequence into its card-model form. The enter and exit sequence
 * definitions go through the injected sequence definition mapper. Their distance offsets go
 * through VariableNumberConverter.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using ODM= RallaRia.CommonDataFramework.ObjectModel.Setup;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class BoundarySequenceMapper : IBoundarySequenceMapper
    {
        private readonly ISequenceDefinitionMapper _sequenceDefinitionMapper;

        public BoundarySequenceMapper() : this(new SequenceDefinitionMapper())
        {
        }

        public BoundarySequenceMapper(ISequenceDefinitionMapper sequenceDefinitionMapper)
        {
            _sequenceDefinitionMapper = sequenceDefinitionMapper;
        }

        public BoundarySequence Map(ODM.BoundarySequence boundarySequence)
        {
            // A null sequence returns null, so the automation settings mapper passes null straight
            // through for a missing Headland or Passable part.
            if (boundarySequence == null)
                return null;
            // The enter and exit halves are built the same way: each definition is paired with its
            // own distance offset.
            return new BoundarySequence
            {
                EnterSequence = _sequenceDefinitionMapper.Map(boundarySequence.EnterSequence),
                EnterSequenceDistanceOffset =
                    VariableNumberConverter.Convert(boundarySequence.EnterSequenceDistanceOffset),
                ExitSequence = _sequenceDefinitionMapper.Map(boundarySequence.ExitSequence),
                ExitSequenceDistanceOffset =
                    VariableNumberConverter.Convert(boundarySequence.ExitSequenceDistanceOffset),
            };
        }
    }
}
