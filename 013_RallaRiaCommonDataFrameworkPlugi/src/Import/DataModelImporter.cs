/*
 * Builds a data model from a card path. The card model factory reads the card, and the card's log
 * files are mapped to documentation and wrapped in one object model. That happens only when the
 * license manager allows log import and the card has at least one log file. Otherwise the returned
 * data model holds an empty ObjectModels list rather than null.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import
{
    public class DataModelImporter : IDataModelImporter
    {
        private readonly ICardModelFactory _cardModelFactory;
        private readonly IDocumentationMapper _documentationMapper;
        private readonly LicenseManager _licenseManager;

        /// <summary>
        /// Convenience constructor that wires in the default card model factory and documentation
        /// mapper.
        /// </summary>
        public DataModelImporter()
            : this(new CardModelFactory(), new DocumentationMapper())
        {
        }

        public DataModelImporter(
            ICardModelFactory cardModelFactory,
            IDocumentationMapper documentationMapper)
        {
            _cardModelFactory = cardModelFactory;
            _documentationMapper = documentationMapper;
            // The license manager is not injected; it is always the shared singleton, so tests
            // cannot swap it through the constructor.
            _licenseManager = LicenseManager.Instance;
        }

        public IDataModel Import(string cardPath, ImportSettings importSettings)
        {
            var cardModel = _cardModelFactory.Create(cardPath);

            return new DataModel
            {
                ObjectModels = ImportDocumentationObjectModels(cardModel, importSettings)
            };
        }

        private IEnumerable<IObjectModel> ImportDocumentationObjectModels(ICardModel cardModel, ImportSettings importSettings)
        {
            // The license check runs first, so LogFiles is not read when log import is unlicensed;
            // either failing check gives zero object models.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.LogImport) ||
                !cardModel.LogFiles.Any())
            {
                return new List<IObjectModel>();
            }

            var documentation = _documentationMapper.Map(cardModel.LogFiles, importSettings);

            var objectModel = new ObjectModel.ObjectModel
            {
                Documentation = documentation
            };

            // All log files are mapped together, so the import yields at most one object model.
            return new List<IObjectModel> { objectModel };
        }
    }
}
