// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.PluginManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Reflection;
    using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;

    /// <summary>
    /// Loads the plug-in assemblies of a folder and creates their plug-ins, keyed by each assembly's product name.
    /// </summary>
    public class PluginFactory
    {
        private readonly Dictionary<string, Type> _pluginTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Looks at every assembly in the folder and its subfolders; a missing folder gives no plug-ins.
        /// </summary>
        public PluginFactory(string pluginFolder)
        {
            if (Directory.Exists(pluginFolder))
            {
                foreach (var file in Directory.GetFiles(pluginFolder, "*.dll", SearchOption.AllDirectories))
                {
                    AddPlugins(file);
                }
            }
            AvailablePlugins = _pluginTypes.Keys.ToList();
        }

        /// <summary>
        /// The product names of the assemblies that hold a plug-in.
        /// </summary>
        public List<string> AvailablePlugins { get; private set; }

        /// <summary>
        /// A new instance of the plug-in with the product name, or null when there is none.
        /// </summary>
        public IPlugin GetPlugin(string pluginName)
        {
            Type type;
            return pluginName != null && _pluginTypes.TryGetValue(pluginName, out type) ? (IPlugin)Activator.CreateInstance(type) : null;
        }

        private void AddPlugins(string file)
        {
            Assembly assembly;
            try
            {
                // An assembly that is already loaded (this one, for instance) is used as it is, so that
                // its plug-ins implement the same IPlugin type.
                var name = AssemblyName.GetAssemblyName(file);
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => AssemblyName.ReferenceMatchesDefinition(x.GetName(), name))
                    ?? Assembly.LoadFrom(file);
            }
            catch (BadImageFormatException)
            {
                // Not a managed assembly.
                return;
            }

            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
            if (product == null || _pluginTypes.ContainsKey(product.Product))
            {
                return;
            }

            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(x => x != null).ToArray();
            }

            var pluginType = types.FirstOrDefault(x => typeof(IPlugin).IsAssignableFrom(x) && x.IsClass && !x.IsAbstract && x.GetConstructor(Type.EmptyTypes) != null);
            if (pluginType != null)
            {
                _pluginTypes.Add(product.Product, pluginType);
            }
        }
    }
}
