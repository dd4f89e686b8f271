/*
 * Backs a connection settings screen that edits two groups of values. The trading server group
 * holds the address, port, product id, plant id and broker name; the CId group holds the proxy
 * address, port and SSO URL. Each value lives in a mobile thread-safe field, seeded at
 * construction from either the custom or the built-in configuration. When a value field changes,
 * its lambda writes the new value back: server values go to the cloud parameters memento wrapper
 * followed by a save, and CId values go to the custom CId settings. Two flags choose custom over
 * built-in sources and, when switched, fill in or clear the custom values.
 */
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Hub.Configurations;
using Common.Domain.Parameters;
using Common.Domain.Persistence;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.ServerParameters
{
    /// <summary>
    /// PerDependency export: every resolution gets its own instance, reachable both through the
    /// interface and the concrete type.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof (IServerParametersViewModel), typeof (ServerParametersViewModel))]
    public class ServerParametersViewModel : TabOrScreenViewModel, IServerParametersViewModel, IAnalyticIdProvider, ITitleProvider
    {
        private readonly ICIdConnectionConfiguration _cidConnectionConfiguration;
        private readonly ICloudParametersMementoWrapper _cloudParametersMementoWrapper;
        private readonly IPersistenceService _persistenceService;
        private readonly IServerParametersService _serverParametersService;

        private IMobileThreadSafeField<int?> _cidPortField;

        private IMobileThreadSafeField<string> _cidProxyAddressField;
        private IMobileThreadSafeField<string> _cServerAddressField;
        private IMobileThreadSafeField<int?> _cServerPortField;

        /// <summary>
        /// Created in the constructor and cancelled first in Dispose.
        /// </summary>
        private IPrivateCancellationToken _cancellationToken;
        private IMobileThreadSafeField<string> _immutableSimplifiedBrokerNameField;
        private IMobileThreadSafeField<string> _plantIdField;
        private IMobileThreadSafeField<string> _productIdField;

        private IMobileThreadSafeField<string> _ssoUrlField;
        private IMobileThreadSafeField<bool> _useCustomCidSettingsField;
        private IMobileThreadSafeField<bool> _useCustomCServerSettingsField;

        public ServerParametersViewModel(IServerParametersService serverParametersService,
                                         IPersistenceService persistenceService,
                                         ICIdConnectionConfiguration cidConnectionConfiguration,
                                         ICloudParametersMementoWrapper cloudParametersMementoWrapper,
                                         IMobileRelayCommandFactory mobileRelayCommandFactory,
                                         IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            // Construction must happen on the main thread; the assert checks this before any field
            // is created.
            ThreadAssert.IsMain();

            _serverParametersService = serverParametersService;
            _persistenceService = persistenceService;
            _cidConnectionConfiguration = cidConnectionConfiguration;
            _cloudParametersMementoWrapper = cloudParametersMementoWrapper;
            _cancellationToken = privateCancellationTokenFactory.Create();

            // ResetCommand runs Reset, which sets every property back to built-in values.
            ResetCommand = mobileRelayCommandFactory.Create(Reset);

            // Both field groups must be created here, because every property getter and setter
            // below dereferences its field.
            CreateCServerFields();
            CreateCidFields();
        }

        /// <summary>
        /// Each property reads and writes its thread-safe field and passes its own name to Set. The
        /// lambda given to that field in CreateCServerFields or CreateCidFields receives the new
        /// value and persists it.
        /// </summary>
        public bool UseCustomCServerSettings
        {
            get => _useCustomCServerSettingsField.Get();
            set => _useCustomCServerSettingsField.Set(value, nameof(UseCustomCServerSettings));
        }

        public string CServerAddress
        {
            get => _cServerAddressField.Get();
            set => _cServerAddressField.Set(value, nameof(CServerAddress));
        }

        public int? CServerPort
        {
            get => _cServerPortField.Get();
            set => _cServerPortField.Set(value, nameof(CServerPort));
        }

        public string ProductId
        {
            get => _productIdField.Get();
            set => _productIdField.Set(value, nameof(ProductId));
        }

        public string PlantId
        {
            get => _plantIdField.Get();
            set => _plantIdField.Set(value, nameof(PlantId));
        }

        public string ImmutableSimplifiedBrokerName
        {
            get => _immutableSimplifiedBrokerNameField.Get();
            set => _immutableSimplifiedBrokerNameField.Set(value, nameof(ImmutableSimplifiedBrokerName));
        }

        public bool UseCustomCidSettings
        {
            get => _useCustomCidSettingsField.Get();
            set => _useCustomCidSettingsField.Set(value, nameof(UseCustomCidSettings));
        }

        public string CidProxyAddress
        {
            get => _cidProxyAddressField.Get();
            set => _cidProxyAddressField.Set(value, nameof(CidProxyAddress));
        }

        public int? CidPort
        {
            get => _cidPortField.Get();
            set => _cidPortField.Set(value, nameof(CidPort));
        }

        public string SSOUrl
        {
            get => _ssoUrlField.Get();
            set => _ssoUrlField.Set(value, nameof(SSOUrl));
        }

        public IMobileCommand ResetCommand { get; }

        /// <summary>
        /// Fixed strings: the screen title and the screen id reported to analytics.
        /// </summary>
        public string Title => "Connection Settings";

        public string AnalyticScreenId => "ConnectionSettings";

        /// <summary>
        /// Fixed at false, so this screen declines a second initialization.
        /// </summary>
        public bool IsSecondInitializationAllowed => false;

        private void CreateCServerFields()
        {
            // Custom server settings are on exactly when IsBpaChosen is false; the toggle's lambda
            // keeps the two opposite.
            bool useCustomSettings = !_serverParametersService.IsBpaChosen;

            // Falls back from the saved HostName to the host name of the first built-in proxy.
            // With HostName null and an empty ProxyInfos list, the address field starts as null.
            string hostName = _cloudParametersMementoWrapper.HostName ??
                              _serverParametersService.BuiltInProxyConfiguration.ProxyInfos
                                                      .FirstOrDefault()?.HostName;

            _useCustomCServerSettingsField = MobileThreadSafeFields.CreateMutable(this,
                                                                                  useCustomSettings,
                                                                                  useCustomSettingsValue =>
                                                                                  {
                                                                                      // Stores the inverse so IsBpaChosen and the toggle
                                                                                      // stay opposite, then starts a save.
                                                                                      _cloudParametersMementoWrapper.IsBpaChosen
                                                                                              = !useCustomSettingsValue;

                                                                                      _persistenceService
                                                                                              .SaveAsync();

                                                                                      // Only switching to custom copies values into the
                                                                                      // server config. Switching back to built-in leaves
                                                                                      // the saved server config as it is.
                                                                                      if (useCustomSettingsValue)
                                                                                      {
                                                                                          SetupDefaultCServerSettings();
                                                                                      }
                                                                                  });

            // Seeded with the host name resolved above, whether saved or built-in.
            _cServerAddressField = MobileThreadSafeFields.CreateMutable(this,
                                                                        hostName,
                                                                        newValue =>
                                                                        {
                                                                            // The address is the server connected to and the
                                                                            // host name shown; the other SaveServerConfig
                                                                            // arguments are left to their defaults.
                                                                            _cloudParametersMementoWrapper.SaveServerConfig(
                                                                                                                            newValue, newValue);

                                                                            _persistenceService.SaveAsync();
                                                                        });

            // The explicit int? type argument keeps this field nullable, matching
            // _cServerPortField, so the user can clear the port.
            _cServerPortField = MobileThreadSafeFields.CreateMutable<int?>(this,
                                                                     _serverParametersService
                                                                        .ServerWebSocketPort,
                                                                     newValue =>
                                                                     {
                                                                         // Only the trading port is passed. A cleared (null)
                                                                         // port is saved as 0 through GetValueOrDefault.
                                                                         _cloudParametersMementoWrapper
                                                                                 .SaveServerConfig(tradingPort: newValue.GetValueOrDefault());
                                                                         _persistenceService
                                                                             .SaveAsync();
                                                                     });

            // Product id, plant id and broker name follow the same pattern: each passes only its
            // own named argument to SaveServerConfig, then starts a save.
            _productIdField = MobileThreadSafeFields.CreateMutable(this, _serverParametersService.ProductId, newValue =>
                                                                                                              {
                                                                                                                  _cloudParametersMementoWrapper
                                                                                                                          .SaveServerConfig(productId: newValue);
                                                                                                                  _persistenceService
                                                                                                                      .SaveAsync();
                                                                                                              });
            _plantIdField = MobileThreadSafeFields.CreateMutable(this, _serverParametersService.PlantId, newValue =>
                                                                                                          {
                                                                                                              _cloudParametersMementoWrapper
                                                                                                                      .SaveServerConfig(plantId: newValue);
                                                                                                              _persistenceService
                                                                                                                  .SaveAsync();
                                                                                                          });
            _immutableSimplifiedBrokerNameField = MobileThreadSafeFields.CreateMutable(this,
                                                                                       _serverParametersService
                                                                                          .ImmutableSimplifiedBrokerName,
                                                                                       newValue =>
                                                                                       {
                                                                                           _cloudParametersMementoWrapper
                                                                                                   .SaveServerConfig(immutableSimplifiedBrokerName: newValue);
                                                                                           _persistenceService
                                                                                               .SaveAsync();
                                                                                       });
        }

        private void CreateCidFields()
        {
            ICustomCidSettings customCIdSettings = _cidConnectionConfiguration.CustomCIdSettings;
            IStandardHubConfiguration standardHubConfiguration = _cidConnectionConfiguration.StandardHubConfiguration;

            // Only the address starts as null, because the built-in branch sets it only when a
            // proxy exists; the port and SSO URL are assigned on both branches.
            string proxyAddressValue = null;
            int? proxyPortValue;
            string ssoUrlValue;

            // Custom CId settings are on exactly when UseProxyList is false. In that case all
            // three values come from CustomCIdSettings; otherwise they come from the first
            // built-in proxy and the standard hub configuration.
            bool useCustomSettings = !_cidConnectionConfiguration.UseProxyList;
            if (useCustomSettings)
            {
                proxyAddressValue = customCIdSettings.ProxyAddress;
                proxyPortValue = customCIdSettings.ProxyPort;
                ssoUrlValue = customCIdSettings.SSOUrl;
            }
            else
            {
                ProxyInfo proxyInfo = _serverParametersService.BuiltInProxyConfiguration.ProxyInfos.FirstOrDefault();

                if (proxyInfo != null)
                {
                    proxyAddressValue = proxyInfo.HostName;
                }

                // In built-in mode the port and SSO URL come from the standard hub configuration,
                // whether or not a proxy was found.
                proxyPortValue = standardHubConfiguration.HubWebSocketPort;
                ssoUrlValue = standardHubConfiguration.SSOUrl;
            }

            _useCustomCidSettingsField = MobileThreadSafeFields.CreateMutable(this,
                                                                              useCustomSettings,
                                                                              useCustomSettingsValue =>
                                                                              {
                                                                                  // Stores the inverse of the toggle. It then either
                                                                                  // fills the custom settings from built-in values or
                                                                                  // clears them, so switching off does not leave
                                                                                  // earlier custom values behind.
                                                                                  _cidConnectionConfiguration
                                                                                          .UseProxyList
                                                                                          = !useCustomSettingsValue;

                                                                                  if (useCustomSettingsValue)
                                                                                  {
                                                                                      SetupDefaultCustomCidSettings();
                                                                                  }
                                                                                  else
                                                                                  {
                                                                                      ResetCustomCidSettings();
                                                                                  }
                                                                              });

            // These three lambdas write straight into CustomCIdSettings, which is read from the
            // configuration on each call.
            _cidProxyAddressField = MobileThreadSafeFields.CreateMutable(this,
                                                                         proxyAddressValue,
                                                                         newValue => _cidConnectionConfiguration
                                                                                 .CustomCIdSettings
                                                                                 .ProxyAddress
                                                                                 = newValue);

            // A cleared port is stored as 0 through GetValueOrDefault.
            _cidPortField = MobileThreadSafeFields.CreateMutable(this,
                                                                 proxyPortValue,
                                                                 newValue =>
                                                                         _cidConnectionConfiguration
                                                                                 .CustomCIdSettings
                                                                                 .ProxyPort
                                                                                 = newValue.GetValueOrDefault());

            _ssoUrlField = MobileThreadSafeFields.CreateMutable(this, ssoUrlValue, newValue =>
                                                                                   {
                                                                                       _cidConnectionConfiguration
                                                                                               .CustomCIdSettings
                                                                                               .SSOUrl
                                                                                               = newValue;
                                                                                   });
        }

        /// <summary>
        /// Runs when custom server settings are switched on, so the custom values start from what
        /// was shown. It copies the current address field, the saved HostName and the service's
        /// built-in port, product id, broker name and plant id into the server config. The
        /// arguments are positional, with broker name before plant id.
        /// </summary>
        private void SetupDefaultCServerSettings()
        {
            _cloudParametersMementoWrapper.SaveServerConfig(_cServerAddressField.Get(),
                                                            _cloudParametersMementoWrapper.HostName,
                                                            _serverParametersService.ServerWebSocketPort,
                                                            _serverParametersService.ProductId,
                                                            _serverParametersService.ImmutableSimplifiedBrokerName,
                                                            _serverParametersService.PlantId);
            
            _persistenceService.SaveAsync();
        }

        /// <summary>
        /// Seeds the custom CId settings from built-in values. With no built-in proxy, the address
        /// is set to null.
        /// </summary>
        private void SetupDefaultCustomCidSettings()
        {
            ICustomCidSettings customCidSettings = _cidConnectionConfiguration.CustomCIdSettings;

            IStandardHubConfiguration standardHubConfiguration = _cidConnectionConfiguration.StandardHubConfiguration;

            ProxyInfo proxyInfo = _serverParametersService.BuiltInProxyConfiguration.ProxyInfos.FirstOrDefault();

            string proxyHostName = null;
            if (proxyInfo != null)
            {
                proxyHostName = proxyInfo.HostName;
            }

            customCidSettings.ProxyAddress = proxyHostName;
            customCidSettings.SSOUrl = standardHubConfiguration.SSOUrl;
            customCidSettings.ProxyPort = standardHubConfiguration.HubWebSocketPort;
        }

        /// <summary>
        /// Clears the custom CId values; the port becomes 0, not null.
        /// </summary>
        private void ResetCustomCidSettings()
        {
            // CId connectivity
            ICustomCidSettings customCidSettings = _cidConnectionConfiguration.CustomCIdSettings;

            customCidSettings.SSOUrl = null;
            customCidSettings.ProxyAddress = null;
            customCidSettings.ProxyPort = 0;
        }

        /// <summary>
        /// Server settings are reset before CId settings; the two resets write separate
        /// configurations.
        /// </summary>
        private void Reset()
        {
            ResetServerConfig();
            ResetCidConfig();
        }

        private void ResetServerConfig()
        {
            UseCustomCServerSettings = false; // calls resetting properties involving _cloudParametersMementoWrapper
            // The field's callback runs later on the main thread; the built-in values read below need the flag now.
            _cloudParametersMementoWrapper.IsBpaChosen = true;
            // With no built-in proxy infos the address becomes null, as in the initial field setup.
            CServerAddress = _serverParametersService.BuiltInProxyConfiguration.ProxyInfos.FirstOrDefault()?.HostName;
            // Each assignment goes through its field, whose lambda passes that one value to
            // SaveServerConfig and starts a save.
            CServerPort = _serverParametersService.ServerWebSocketPort;
            ProductId = _serverParametersService.ProductId;
            PlantId = _serverParametersService.PlantId;
            ImmutableSimplifiedBrokerName = _serverParametersService.ImmutableSimplifiedBrokerName;
        }

        private void ResetCidConfig()
        {
            UseCustomCidSettings = false; // calls resetting properties involving _cidConnectionConfiguration

            // The shown port and SSO URL go back to the standard hub values.
            IStandardHubConfiguration standardHubConfiguration = _cidConnectionConfiguration.StandardHubConfiguration;
            CidPort = standardHubConfiguration.HubWebSocketPort;
            SSOUrl = standardHubConfiguration.SSOUrl;

            ProxyInfo proxyInfo = _serverParametersService.BuiltInProxyConfiguration.ProxyInfos.FirstOrDefault();

            // Unlike ResetServerConfig, having no built-in proxy leaves the current CId proxy
            // address untouched instead of clearing it.
            if (proxyInfo != null)
            {
                CidProxyAddress = proxyInfo.HostName;
            }
        }

        public void Dispose()
        {
            // The token is cancelled before anything is disposed. All ten fields created in
            // CreateCServerFields and CreateCidFields are disposed below, so a field added there
            // needs a matching Dispose line here.
            _cancellationToken.TryCancel();

            _useCustomCServerSettingsField.Dispose();
            _cidPortField.Dispose();
            _cidProxyAddressField.Dispose();
            _cServerAddressField.Dispose();
            _cServerPortField.Dispose();
            _immutableSimplifiedBrokerNameField.Dispose();
            _plantIdField.Dispose();
            _productIdField.Dispose();
            _ssoUrlField.Dispose();
            _useCustomCidSettingsField.Dispose();

            ResetCommand.Dispose();
        }
    }
}
