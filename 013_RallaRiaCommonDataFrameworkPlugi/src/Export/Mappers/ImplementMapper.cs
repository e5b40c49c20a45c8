/*
 * Converts framework implements into card-model implements. For each one, the unique-entity mapper
 * creates the card object and the label, ISO name and serial number are copied across. The
 * definition, model and type are then handed to their own injected mappers. Because the model
 * mapper maps its own definition and type as well, those are converted separately at both levels.
 * A null list gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Implement = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Implement;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ImplementMapper : IImplementMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;

        /// <summary>
        /// The default constructor builds one ImplementDefinitionMapper and ImplementTypeMapper
        /// here, and a second pair inside the new ImplementModelMapper, so the two sets of
        /// instances are not shared.
        /// </summary>
        public ImplementMapper() : this(new UniqueEntityMapper(), new ImplementDefinitionMapper(), new ImplementModelMapper(), new ImplementTypeMapper())
        {
        }

        public ImplementMapper(IUniqueEntityMapper uniqueEntityMapper, IImplementDefinitionMapper implementDefinitionMapper, IImplementModelMapper implementModelMapper, IImplementTypeMapper implementTypeMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _implementDefinitionMapper = implementDefinitionMapper;
            _implementModelMapper = implementModelMapper;
            _implementTypeMapper = implementTypeMapper;
        }

        public List<Implement> Map(List<ObjectModel.Setup.Implement> implements)
        {
            if (implements == null)
            {
                return new List<Implement>();
            }
            return implements.Select(Map).ToList();
        }

        /// <summary>
        /// Each source implement must be non-null because its properties are read directly after
        /// the generic mapping. The generic mapping runs first because it creates the instance that
        /// the following lines fill.
        /// </summary>
        private Implement Map(ObjectModel.Setup.Implement cdfImplement)
        {
            var implement = _uniqueEntityMapper.Map<ObjectModel.Setup.Implement, Implement>(cdfImplement);
            implement.StructureLabel = cdfImplement.StructureLabel;
            implement.ISOName = cdfImplement.ISOName;
            implement.SerialNumber = cdfImplement.SerialNumber;
            // The definition mapper returns null for a missing definition, so the card implement
            // then has no definition.
            implement.ImplementDefinition = _implementDefinitionMapper.Map(cdfImplement.ImplementDefinition);
            implement.ImplementModel = _implementModelMapper.Map(cdfImplement.ImplementModel);
            implement.ImplementType = _implementTypeMapper.Map(cdfImplement.ImplementType);
            return implement;
        }
    }
}
