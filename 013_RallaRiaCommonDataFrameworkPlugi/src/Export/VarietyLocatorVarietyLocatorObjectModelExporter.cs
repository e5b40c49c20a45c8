/*
 * Writes the variety locator entries of an object model's setup model under the card folder. The
 * folders go through the injected file system abstraction. It first makes sure the card directory
 * and its ProductLayers subdirectory exist, then hands the list and that subdirectory path to the
 * variety locator exporter.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export
{
    public class VarietyLocatorVarietyLocatorObjectModelExporter : IVarietyLocatorObjectModelExporter
    {
        private readonly IFileSystem _fileSystem;
        private readonly IVarietyLocatorExporter _varietyLocatorExporter;

        public VarietyLocatorVarietyLocatorObjectModelExporter() : this(new FileSystem(), new VarietyLocatorExporter())
        {
            
        }

        public VarietyLocatorVarietyLocatorObjectModelExporter(IFileSystem fileSystem, IVarietyLocatorExporter varietyLocatorExporter)
        {
            _fileSystem = fileSystem;
            _varietyLocatorExporter = varietyLocatorExporter;
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            // Returns before touching the file system when the model, its setup model or the
            // variety locator list is null, or when the list is empty. No folders are created in
            // those cases.
            if (objectModel == null || objectModel.SetupModel == null || objectModel.SetupModel.VarietyLocator == null || !objectModel.SetupModel.VarietyLocator.Any())
            {
                return;
            }
            if (!_fileSystem.DirectoryExists(cardPath))
            {
                _fileSystem.CreateDirectory(cardPath);
            }
            // Path.Combine joins the card path and the fixed ProductLayers name with the platform
            // separator. The subfolder is created only after its parent is ensured, and always
            // before the exporter writes into it.
            var productLayersPath = Path.Combine(cardPath, "ProductLayers");
            if (!_fileSystem.DirectoryExists(productLayersPath))
            {
                _fileSystem.CreateDirectory(productLayersPath);
            }
            _varietyLocatorExporter.Export(objectModel.SetupModel.VarietyLocator, productLayersPath);
        }
    }
}
