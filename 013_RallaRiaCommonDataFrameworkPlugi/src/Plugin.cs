/*
 * Implements the card plugin that imports from and exports to a card folder, and also exposes raw
 * card contents for browsing. Import and Export first ask the shared LicenseManager whether the
 * assembly title is supported and throw LicenseRequiredException if it is not. They then delegate
 * to the data model importer or the object model exporter. SupportsDatacard checks the path, then
 * the license, then the file system for either of two data subfolders. Raw browsing runs the raw
 * data converter on a thread-pool task, and byte-array input is not supported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class Plugin : IPlugin, IRawPlugin
    {
        private readonly IFileSystem _fileSystem;
        private readonly IVarietyLocatorObjectModelExporter _varietyLocatorObjectModelExporter;
        private readonly IDataModelImporter _dataModelImporter;
        /// <summary>
        /// Taken from the LicenseManager singleton rather than injected, so it sees the same
        /// licensing state that AdaptPlugin.Initialize sets.
        /// </summary>
        private readonly LicenseManager _licenseManager;
        private readonly IRawDataConverter _rawDataConverter;

        public Plugin()
            : this(new FileSystem(),
                new VarietyLocatorVarietyLocatorObjectModelExporter(),
                new DataModelImporter(),
                new RawDataConverter())
        {
        }

        public Plugin(IFileSystem fileSystem, IVarietyLocatorObjectModelExporter varietyLocatorObjectModelExporter, IDataModelImporter dataModelImporter, IRawDataConverter rawDataConverter)
        {
            _fileSystem = fileSystem;
            _varietyLocatorObjectModelExporter = varietyLocatorObjectModelExporter;
            _dataModelImporter = dataModelImporter;
            _rawDataConverter = rawDataConverter;

            _licenseManager = LicenseManager.Instance;
        }

        public IDataModel Import(string cardPath, ImportSettings importSettings = null)
        {
            // The license key is the assembly title, which is read separately from PluginName's
            // file-version product name.
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }

            return _dataModelImporter.Import(cardPath, importSettings);
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }

            _varietyLocatorObjectModelExporter.Export(objectModel, cardPath);
        }

        public bool SupportsDatacard(string cardPath)
        {
            // Null or empty paths are rejected before any license or disk check takes place.
            if (string.IsNullOrEmpty(cardPath))
            {
                return false;
            }

            if (!_licenseManager.IsPluginSupported(GetPluginName()))
            {
                return false;
            }

            // Either subfolder is enough, so a card with only the Setup folder still returns true.
            string logPath = Path.Combine(cardPath, "JD-Data", "log");
            string setupPath = Path.Combine(cardPath, "JD-Data", "Setup");

            return _fileSystem.DirectoryExists(logPath) || _fileSystem.DirectoryExists(setupPath);
        }

        /// <summary>
        /// Read from the file version resource of the assembly on disk on every access.
        /// </summary>
        public string PluginName
        {
            get
            {
                var versionInfo = FileVersionInfo.GetVersionInfo(typeof(Plugin).Assembly.Location);
                return versionInfo.ProductName;
            }
        }

        public string PluginVersion
        {
            get
            {
                var versionInfo = FileVersionInfo.GetVersionInfo(typeof(Plugin).Assembly.Location);
                return versionInfo.ProductVersion;
            }
        }

        private string GetPluginName()
        {
            var assembly = typeof(Plugin).Assembly;
            // Reads the title attribute of this plugin's own assembly, and every license check
            // compares against this string.
            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)assembly.GetCustomAttribute(typeof(AssemblyTitleAttribute));
            return titleAttribute.Title;
        }

        public Task<List<CardModelItem>> GetCardModelItems(string cardPath)
        {
            // The conversion runs on the thread pool through Task.Run, so its exceptions surface
            // when the task is awaited rather than at call time.
            return Task.Run(() => _rawDataConverter.GetCardModelItems(cardPath));
        }

        public Task<object> GetDetails(CardModelItem cardModelItem)
        {
            return Task.Run<object>(() => _rawDataConverter.GetDetails(cardModelItem));
        }

        /// <summary>
        /// Binary input is never claimed as supported, and the byte-array Import below throws
        /// NotSupportedException.
        /// </summary>
        public bool SupportsBinaryData(byte[] binaryData)
        {
            return false;
        }

        public IDataModel Import(byte[] binaryData, ImportSettings importSettings = null)
        {
            throw new NotSupportedException();
        }
    }
}
