/*
 * Converts framework implement models into card-model implement models, either one at a time or as
 * a list. The unique-entity mapper creates each card object and ModelId is copied. The model's
 * implement type and implement definition are then mapped by injected mappers.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ImplementModel = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ImplementModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ImplementModelMapper : IImplementModelMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;

        public ImplementModelMapper()
            : this(
                new UniqueEntityMapper(),
                new ImplementTypeMapper(),
                new ImplementDefinitionMapper())
        {
        }

        public ImplementModelMapper(
            IUniqueEntityMapper uniqueEntityMapper,
            IImplementTypeMapper implementTypeMapper,
            IImplementDefinitionMapper implementDefinitionMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _implementTypeMapper = implementTypeMapper;
            _implementDefinitionMapper = implementDefinitionMapper;
        }

        /// <summary>
        /// A null list gives an empty list. Select(Map) binds to the single-model overload, which
        /// turns any null element into null rather than throwing.
        /// </summary>
        public List<ImplementModel> Map(List<CommonDataFramework.ObjectModel.Setup.ImplementModel> implementModels)
        {
            if (implementModels == null)
            {
                return new List<ImplementModel>();
            }
            return implementModels.Select(Map).ToList();
        }

        /// <summary>
        /// ImplementMapper calls this form through IImplementModelMapper for a single implement's
        /// model. A null model returns null, so that implement ends up with no model.
        /// </summary>
        public ImplementModel Map(CommonDataFramework.ObjectModel.Setup.ImplementModel implementModel)
        {
            if (implementModel == null)
            {
                return null;
            }
            // The card instance has to be created first because the next three lines assign onto
            // it.
            var cardImplementModel = _uniqueEntityMapper.Map<CommonDataFramework.ObjectModel.Setup.ImplementModel, ImplementModel>(implementModel);
            cardImplementModel.ModelId = implementModel.ModelId;
            cardImplementModel.ImplementType = _implementTypeMapper.Map(implementModel.ImplementType);
            cardImplementModel.ImplementDefinition = _implementDefinitionMapper.Map(implementModel.ImplementDefinition);
            return cardImplementModel;
        }
    }
}
