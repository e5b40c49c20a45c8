/*
 * Builds an object model from an ADAPT ApplicationDataModel. Map first makes the device element
 * and device model descriptions in the catalog unique, changing the catalog in place. It then
 * passes the catalog and documents to the documentation mapper. It passes the catalog, documents
 * and reference layers to the setup model mapper. Both mappers therefore see the renamed
 * descriptions, and the catalog description becomes the profile name.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    ///     Translates an ADAPT ApplicationDataModel into the RallaRia.CommonDataFramework.ObjectModel
    /// </summary>
    public class Importer : IImporter
    {
        private readonly IDocumentationMapper _documentationMapper;
        private readonly ISetupModelMapper _setupModelMapper;

        /// <summary>
        /// Uses the default documentation and setup model mappers; the other constructor lets
        /// callers supply their own.
        /// </summary>
        public Importer()
            : this(new DocumentationMapper(), new SetupModelMapper())
        {
        }

        public Importer(IDocumentationMapper documentationMapper, ISetupModelMapper setupModelMapper)
        {
            _documentationMapper = documentationMapper;
            _setupModelMapper = setupModelMapper;
        }

        /// <summary>
        ///     Populates the documentation, setup model and profile of an object model from an ADAPT ApplicationDataModel
        /// </summary>
        /// <param name="applicationDataModel">The ApplicationDataModel object to derive these from</param>
        public IObjectModel Map(ApplicationDataModel applicationDataModel)
        {
            // Changes the caller's catalog, and must run before the two mappers below read it.
            RenameDuplicates(applicationDataModel.Catalog);

            // A null or empty catalog description gives the profile "Default".
            return new ObjectModel.ObjectModel
                {
                    Documentation = _documentationMapper.Map(
                        applicationDataModel.Catalog,
                        applicationDataModel.Documents,
                        applicationDataModel.Documents.LoggedData),

                    SetupModel = (ISetupModel)_setupModelMapper.Map(
                        applicationDataModel.Catalog,
                        applicationDataModel.Documents,
                        applicationDataModel.ReferenceLayers),

                    Profile = string.IsNullOrEmpty(applicationDataModel.Catalog.Description) ? "Default" : applicationDataModel.Catalog.Description,
                };
        }

        private static void RenameDuplicates(Catalog catalog)
        {
            RenameDuplicateImplements(catalog);
            RenameDuplicateModels(catalog);
        }

        private static void RenameDuplicateImplements(Catalog catalog)
        {
            if (catalog.DeviceElements == null)
            {
                return;
            }

            // ToList builds every group before any Description changes, because GroupBy is
            // deferred and the loop rewrites the key it groups by. Each member of a repeated
            // description gets its index appended, so two "Planter" elements become "Planter0" and
            // "Planter1". Unique descriptions stay as they are.
            foreach (var list in catalog.DeviceElements.GroupBy(i => i.Description).Where(group => group.Count() > 1).ToList())
            {
                for (int i = 0; i < list.Count(); i++)
                {
                    list.ElementAt(i).Description = list.ElementAt(i).Description + i;
                }
            }
        }

        private static void RenameDuplicateModels(Catalog catalog)
        {
            if (catalog.DeviceModels == null)
            {
                return;
            }

            // Applies the same index-suffix renaming to device models that share a description.
            foreach (var list in catalog.DeviceModels.GroupBy(i => i.Description).Where(group => group.Count() > 1).ToList())
            {
                for (int i = 0; i < list.Count(); i++)
                {
                    list.ElementAt(i).Description = list.ElementAt(i).Description + i;
                }
            }
        }
    }
}
