/*
 * Adapts the framework's card plugin to the ADAPT plugin interface, so ADAPT hosts can detect,
 * read and write cards through it. Import runs the wrapped plugin's import and converts each
 * resulting object model to an ADAPT ApplicationDataModel. Export converts in the other direction
 * before handing the result to the wrapped plugin. Initialize passes a GUID license id to the
 * shared LicenseManager, which the default Plugin checks before it imports or exports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.AdaptMapper.Export;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class AdaptPlugin : AgGateway.ADAPT.ApplicationDataModel.MITEVEX.IPlugin
    {
        private readonly RallaRia.CommonDataFramework.ObjectModel.IPlugin _plugin;
        private readonly IImporter _importer;
        private readonly IExporter _exporter;

        /// <summary>
        /// The parameterless constructor wires up the default Plugin, Importer and Exporter, and
        /// the other constructor lets callers substitute their own.
        /// </summary>
        public AdaptPlugin()
            : this(new Plugin(),
                new Importer(),
                new Exporter())
        {
        }

        public AdaptPlugin(RallaRia.CommonDataFramework.ObjectModel.IPlugin plugin,
            IImporter importer,
            IExporter exporter)
        {
            _plugin = plugin;
            _importer = importer;
            _exporter = exporter;

            Name = "Welvelia-GS4_4600";
            // The version is read from the assembly that contains Plugin.
            Version = Assembly.GetAssembly(typeof(Plugin)).GetName().Version.ToString();
            Owner = "Welvelia & Company";
        }

        public void Initialize(string args = null)
        {
            var licenseId = Guid.Empty;
            // Guid.TryParse fails on null, empty or non-GUID text, so calling Initialize() without
            // an argument always throws.
            if (!Guid.TryParse(args, out licenseId))
            {
                throw new LicenseRequiredException("Plugin.Initialize() must be called using your application id.");
            }

            LicenseManager.Instance.Initialize(licenseId);
        }

        public bool IsDataCardSupported(String dataPath, Properties properties = null)
        {
            return _plugin.SupportsDatacard(dataPath);
        }

        public IList<IError> ValidateDataOnCard(String dataPath, Properties properties = null)
        {
            throw new System.NotImplementedException();
        }

        public IList<ApplicationDataModel> Import(String dataPath, Properties properties = null)
        {
            // Null properties produce null settings, which the importer receives as its default
            // argument.
            var importSettings = properties == null ? null : properties.GetImportSettings();

            var importResults = _plugin.Import(dataPath, importSettings);
            // A null result or a null model list produces an empty list rather than an exception.
            if (importResults == null || importResults.ObjectModels == null)
            {
                return new List<ApplicationDataModel>();
            }

            // Each object model becomes exactly one ApplicationDataModel, so three object models
            // yield a list of three.
            return
                importResults.ObjectModels.Select(objectModel => _exporter.Export(objectModel))
                    .ToList();
        }

        public void Export(ApplicationDataModel dataModel, String exportPath, Properties properties = null)
        {
            // The ADAPT model is mapped back to an object model before the wrapped plugin writes
            // it to exportPath.
            var objectModel = _importer.Map(dataModel);

            _plugin.Export(objectModel, exportPath);
        }

        public Properties GetProperties(String dataPath)
        {
            throw new System.NotImplementedException();
        }

        public string Name { get; private set; }
        public string Version { get; private set; }
        public string Owner { get; private set; }
    }
}
