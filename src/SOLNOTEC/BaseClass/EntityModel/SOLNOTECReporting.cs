/*
 * Models a reporting capability tagged SOLNOTECApi("reporting") that keeps one reporting
 * configuration per property name. ConfigureProperty pairs the property name with its
 * configuration in a KeyValuePair and passes that pair to send. It does not write
 * propertyConfigurations.
 */
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("reporting")]

    public class SOLNOTECReporting : SOLNOTECCapability
    {
        /// <summary>
        /// These constants equal the parameter names of ConfigureProperty and the name of the
        /// propertyConfigurations property.
        /// </summary>
        public const string ConfigurePropertyConfigurationParamName = "configuration";
        public const string ConfigurePropertyConfiguredPropertyNameParamName = "configuredPropertyName";
        public const string PropertyConfigurationsPropertyName = "propertyConfigurations";

        private bool _hasConfigureProperty;
        public bool hasConfigureProperty { get { return _hasConfigureProperty; } set { _hasConfigureProperty = value; } }

        private bool _hasPropertyConfigurations;
        public bool hasPropertyConfigurations { get { return _hasPropertyConfigurations; } set { _hasPropertyConfigurations = value; } }

        /// <summary>
        /// Keyed by property name, so each name maps to at most one configuration.
        /// </summary>
        private Dictionary<string, SOLNOTECReportingConfiguration> _propertyConfigurations = new Dictionary<string, SOLNOTECReportingConfiguration>();
        public Dictionary<string, SOLNOTECReportingConfiguration> propertyConfigurations { get { return _propertyConfigurations; } set { _propertyConfigurations = value; } }

        /// <summary>
        /// Hands on the property name with its configuration.
        /// </summary>
        public object ConfigureProperty(string configuredPropertyName, SOLNOTECReportingConfiguration configuration) { return send(new KeyValuePair<string, SOLNOTECReportingConfiguration>(configuredPropertyName, configuration)); }
    }

}
