/*
 * Converts framework setup fields into card-model fields. The unique-entity mapper supplies the
 * shared entity data, the farm mapper maps the farm, and VariableNumberConverter converts the
 * area.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using Field = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Field;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IFarmMapper _farmMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public FieldMapper() : this(new FarmMapper(), new UniqueEntityMapper())
        {
        }

        public FieldMapper(IFarmMapper farmMapper, IUniqueEntityMapper uniqueEntityMapper)
        {
            _farmMapper = farmMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        /// <summary>
        /// A null list gives an empty list. Otherwise each item goes, in order, through the
        /// single-field overload below.
        /// </summary>
        public List<Field> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Field> fields)
        {
            if (fields == null)
            {
                return new List<Field>();
            }
            return fields.Select(Map).ToList();
        }

        /// <summary>
        /// FieldDefinitionMapper calls this single-item form through IFieldMapper. A null field
        /// maps to null, which that caller stores unchanged.
        /// </summary>
        public Field Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Field field)
        {
            if (field == null)
            {
                return null;
            }
            // The unique-entity mapper creates the card object, so Farm and Area are set
            // afterwards on that same instance.
            var cardField = _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Field, Field>(field);
            cardField.Farm = _farmMapper.Map(field.Farm);
            cardField.Area = VariableNumberConverter.Convert(field.Area);
            return cardField;
        }
    }
}
