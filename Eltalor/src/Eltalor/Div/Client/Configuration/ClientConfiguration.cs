using System.Configuration;

namespace Eltalor.Div.Client.Configuration
{
    /// <summary>
    /// Client settings: the system.serviceModel client endpoint to use for Reference.UnifiedServiceInterface
    /// and/or the service address (which overrides the endpoint's address, or with no endpoint name is
    /// used with a BasicHttpBinding).
    /// </summary>
    public class ClientConfiguration
    {
        public ClientConfiguration() { }

        public ClientConfiguration(string serviceAddress)
        {
            ServiceAddress = serviceAddress;
        }

        public string EndpointName { get; set; }
        public string ServiceAddress { get; set; }

        /// <summary>
        /// Reads the named section (declared with type ClientConfigurationSection) of the program's .config.
        /// </summary>
        public static ClientConfiguration FromConfig(string sectionName)
        {
            var section = ConfigurationManager.GetSection(sectionName) as ClientConfigurationSection;
            if (section == null)
                throw ExceptionBuilder.Technical(string.Format(ExceptionTechnicalMessages.ConfigurationSectionMissing, sectionName));

            return new ClientConfiguration
            {
                EndpointName = section.EndpointName,
                ServiceAddress = section.ServiceAddress,
            };
        }
    }

    /// <summary>
    /// The "div.client" section: &lt;div.client endpointName="..." serviceAddress="..."/&gt;.
    /// </summary>
    public class ClientConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("endpointName")]
        public string EndpointName
        {
            get { return (string)this["endpointName"]; }
            set { this["endpointName"] = value; }
        }

        [ConfigurationProperty("serviceAddress")]
        public string ServiceAddress
        {
            get { return (string)this["serviceAddress"]; }
            set { this["serviceAddress"] = value; }
        }
    }

    /// <summary>
    /// The checked settings the client runs on.
    /// </summary>
    internal class InternalConfiguration
    {
        public string EndpointName { get; private set; }
        public string ServiceAddress { get; private set; }

        public static InternalConfiguration FromClientConfig(ClientConfiguration configuration)
        {
            if (string.IsNullOrEmpty(configuration.EndpointName) && string.IsNullOrEmpty(configuration.ServiceAddress))
                throw ExceptionBuilder.Technical(ExceptionTechnicalMessages.ConfigurationNoAddress);

            return new InternalConfiguration
            {
                EndpointName = string.IsNullOrEmpty(configuration.EndpointName) ? null : configuration.EndpointName,
                ServiceAddress = string.IsNullOrEmpty(configuration.ServiceAddress) ? null : configuration.ServiceAddress,
            };
        }
    }
}
