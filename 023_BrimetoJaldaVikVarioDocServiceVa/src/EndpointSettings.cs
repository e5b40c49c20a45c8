using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Linq;

namespace Brimeto.JaldaVik
{
    /// <summary>
    /// Reads the named client endpoints (binding and address) from the endpoint settings file
    /// shipped beside the program, in place of the client section of an application
    /// configuration file.
    /// </summary>
    public static class EndpointSettings
    {
        /// <summary>
        /// The settings file that is read. A program or test may point it at another file.
        /// </summary>
        public static string FilePath = Path.Combine(AppContext.BaseDirectory, "ServiceEndpoints.config");

        public static Binding GetBinding(string endpointName)
        {
            XElement endpoint = GetEndpoint(endpointName);
            var binding = new BasicHttpBinding(
                endpoint.Attribute("address").Value.StartsWith("https:", StringComparison.OrdinalIgnoreCase)
                    ? BasicHttpSecurityMode.Transport
                    : BasicHttpSecurityMode.None);
            var maxReceivedMessageSize = endpoint.Attribute("maxReceivedMessageSize");
            if (maxReceivedMessageSize != null)
            {
                binding.MaxReceivedMessageSize = long.Parse(maxReceivedMessageSize.Value);
            }
            return binding;
        }

        public static EndpointAddress GetAddress(string endpointName)
        {
            return new EndpointAddress(GetEndpoint(endpointName).Attribute("address").Value);
        }

        private static XElement GetEndpoint(string endpointName)
        {
            XElement endpoint = XDocument.Load(FilePath).Root.Elements("endpoint")
                .FirstOrDefault(o => (string)o.Attribute("name") == endpointName);
            if (endpoint == null)
            {
                throw new InvalidOperationException(string.Format(
                    "Could not find endpoint element with name '{0}' in {1}.", endpointName, FilePath));
            }
            return endpoint;
        }
    }
}
