using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;


using Adapt = AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AdaptEquipment = AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AdaptFields = AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AdapPlanning = AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AdaptRepresentation = AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    /// <summary>
    /// Use ValidateFolder before ReadFiles; ReadFiles loops over the imported models, which only
    /// ValidateFolder sets.
    /// </summary>
    public class AdaptReader : IReader, IFolderReader
    {
        private IList<Adapt.ApplicationDataModel> _dataModels;
        private Adapt.IPlugin _plugin;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AdaptReader()
        {
            Files = new List<IFile>();
        }

        /// <summary>
        /// Validates the ADAPT folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <exception cref="Exception">ADAPT: No Plugins found in: {0}</exception>
        /// <exception cref="Exception">ADAPT: Unable to find a valid plugin for the selected data.</exception>
        /// <exception cref="Exception">ADAPT: No models imported by plugin.</exception>
        public IFolderReader ValidateFolder(string folder)
        {
            var assemblyPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var adapterPluginPath = Path.Combine(assemblyPath, "ADAPT", "Plugins");

            var pluginFactory = new AgGateway.ADAPT.PluginManager.PluginFactory(adapterPluginPath);
            if (pluginFactory.AvailablePlugins.Count == 0)
            {
                throw new Exception(String.Format("ADAPT: No Plugins found in: {0}", adapterPluginPath));
            }

            // get the first plugin that claims it can read the data
            foreach (string pluginName in pluginFactory.AvailablePlugins)
            {
                var plugin = pluginFactory.GetPlugin(pluginName);
                // Each plugin is initialized with the license looked up by its name before it is
                // asked whether it supports the data card.
                plugin.Initialize(AdaptLicenses.GetLicense(pluginName));

                var supported = plugin.IsDataCardSupported(folder, null);
                if (!supported)
                {
                    // If the plugin rejects the folder itself, its parent is tried once; on
                    // success the parent path replaces the folder for this and every later plugin
                    // in the loop.
                    var parent = Directory.GetParent(folder);
                    if (parent != null)
                    {
                        string parentFolder = parent.FullName;
                        supported = plugin.IsDataCardSupported(parentFolder, null);
                        if(supported == true)
                        {
                            folder = parentFolder; // we need to use this parent folder path from now on
                        }
                    }
                }

                if (supported)
                {
                    _plugin = plugin;
                    Context = pluginName;
                    // The loop stops at the first plugin that accepts the data, so the order of
                    // AvailablePlugins decides which plugin imports when several could.
                    _dataModels = plugin.Import(folder, null);
                    break;
                }
            }

            // This is null only when no plugin accepted either the folder or its parent.
            if (_plugin == null)
            {
                throw new Exception("ADAPT: Unable to find a valid plugin for the selected data.");
            }

            // A plugin can accept the data card and still return no models from Import; that case
            // is reported separately from finding no plugin.
            if (_dataModels == null)
            {
                throw new Exception("ADAPT: No models imported by plugin.");
            }

            // Each data model gets its own dictionary, so equal keys in different models still
            // produce separate log files.
            foreach (var dataModel in _dataModels)
            {
                // First find all of the unique log file collection keys
                
                var dictionary = new Dictionary<string, IList<AdapPlanning.LoggedData>>();

                (from loggedData in dataModel.Documents.LoggedData from operationData in loggedData.OperationData select operationData).ToList();
                foreach (var loggedData in dataModel.Documents.LoggedData)
                {
                    // LoggedData entries that share a key are grouped into one AdaptLogFile, which
                    // becomes one selectable entry in Files.
                    var key = AdaptLogFile.GetLogFileKey(loggedData);

                    // The list is created on the first occurrence of a key, so no grouped list is
                    // ever empty.
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary[key] = new List<AdapPlanning.LoggedData>();
                    }

                    dictionary[key].Add(loggedData);
                }

                foreach (var kvp in dictionary)
                {
                    Files.Add(new AdaptLogFile(dataModel, kvp.Value));
                }
            }

            return this;
        }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        public string Context { get; set; }

        /// <summary>
        /// Gets the folder.
        /// </summary>
        /// <value>
        /// The folder.
        /// </value>
        public string Folder { get; private set; }

        /// <summary>
        /// Gets the user settings.
        /// </summary>
        /// <value>
        /// The user settings.
        /// </value>
        public Settings UserSettings { get; private set; }

        /// <summary>
        /// Gets the files.
        /// </summary>
        /// <value>
        /// The files.
        /// </value>
        public IList<IFile> Files { get; private set; }

        /// <summary>
        /// Reads the files.
        /// </summary>
        /// <param name="summary">The summary.</param>
        public bool ReadFiles(Summary summary)
        {
            var read = false;
            // Catalog mapping runs for every model whether or not any file is selected, so read is
            // true whenever at least one model was imported.
            foreach (var dataModel in _dataModels)
            {
                AdaptResources.MapClients(dataModel.Catalog.Growers, summary);
                AdaptResources.MapFarms(dataModel.Catalog, summary);
                AdaptResources.MapFieldData(dataModel.Catalog.FieldBoundaries, dataModel.Catalog, summary);
                AdaptResources.MapCrops(dataModel.Catalog.Crops, summary);
                AdaptResources.MapProducts(dataModel.Catalog, summary);
                AdaptResources.MapOperators(dataModel.Catalog.Persons, summary);
                AdaptResources.MapEquipment(dataModel.Catalog.DeviceElements, summary, dataModel.Catalog);
                read = true;
            }            

            // Only log files the user selected are read; unselected ones contribute nothing beyond
            // the catalog data above.
            foreach (AdaptFile f in Files)
            {
                if (f.IsSelected)
                {
                    f.Read(summary);
                    read = true;
                }
            }

            // The summary is finalized even when nothing was read.
            summary.FinalizeSummary();

            return read;
        }
    }
}
