/*
 * Adds to each internal analytics event it is given the properties shared by all mobile events:
 * device model, OS platform, product name, plant, broker name and app version. Each value is read
 * from its service at the moment of the call.
 */
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Common.Infrastructure.Server.Services;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Common.Domain.Parameters;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
  [Export(InstanceKind.Single, typeof(IAnalyticEventCommonPropertiesProvider))]
  public class MobileAnalyticEventCommonPropertiesProvider : IAnalyticEventCommonPropertiesProvider
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IDeviceInfoService _deviceInfoService;
    private readonly IPlatformNameProvider _platformNameProvider;
    private readonly IServerParametersService _serverParametersService;

    public MobileAnalyticEventCommonPropertiesProvider(IDeviceInfoService deviceInfoService, IPlatformNameProvider platformNameProvider, IBuildConfiguration buildConfiguration, IServerParametersService serverParametersService)
    {
      _deviceInfoService = deviceInfoService;
      _platformNameProvider = platformNameProvider;
      _buildConfiguration = buildConfiguration;
      _serverParametersService = serverParametersService;
    }

    /// <summary>
    /// The keys are fixed strings, with "OS" capitalized unlike the others, so changing a key
    /// renames that property for whatever consumes these events. The "plant" and "brokerName" keys
    /// match the ones the custom in-app handlers send.
    /// </summary>
    public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
      => internalAnalyticEvent
        .AddProperty("device", _deviceInfoService.PhoneModel)
        .AddProperty("OS", _deviceInfoService.Platform)
        .AddProperty("product", _platformNameProvider.CommonName)
        .AddProperty("plant", _serverParametersService.PlantId)
        .AddProperty("brokerName", _serverParametersService.ImmutableSimplifiedBrokerName)
        .AddProperty("appVersion", _buildConfiguration.Version);
  }
}
