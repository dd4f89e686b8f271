/*
 * Resolves server connection parameters. It prefers values stored in the cloud parameters memento
 * and falls back to the build configuration when the memento value is empty or unset, or when
 * IsBpaChosen applies. It is registered as one shared instance under both its interface and its
 * class.
 */
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Core.Container.Attributes;

namespace Common.Infrastructure.Configuration
{
	[Export(InstanceKind.Single, typeof(IServerParametersService), typeof(ServerParametersService))]
	public class ServerParametersService : IServerParametersService
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IInstrumentationConfigurationService _instrumentationConfigurationService;
		private readonly ICloudParametersMementoWrapper _mementoWrapper;

		public ServerParametersService(ICloudParametersMementoWrapper mementoWrapper, IBuildConfiguration buildConfiguration, IInstrumentationConfigurationService instrumentationConfigurationService)
		{
			_mementoWrapper = mementoWrapper;
			_buildConfiguration = buildConfiguration;
			_instrumentationConfigurationService = instrumentationConfigurationService;
		}

		public string ProductId
		{
			get
			{
				// The string properties check the memento's own IsBpaChosen rather than the
				// IsBpaChosen property below, so hiding test tools alone does not force build
				// values for them.
				if (_mementoWrapper.IsBpaChosen || string.IsNullOrEmpty(_mementoWrapper.ProductId))
				{
					return _buildConfiguration.ProductId;
				}
				return _mementoWrapper.ProductId;
			}
		}

		public string PlantId
		{
			get
			{
				if (_mementoWrapper.IsBpaChosen || string.IsNullOrEmpty(_mementoWrapper.PlantId))
				{
					return _buildConfiguration.PlantId;
				}
				return _mementoWrapper.PlantId;
			}
		}

		public string ImmutableSimplifiedBrokerName
		{
			get
			{
				if (_mementoWrapper.IsBpaChosen || string.IsNullOrEmpty(_mementoWrapper.ImmutableSimplifiedBrokerName))
				{
					return _buildConfiguration.ImmutableSimplifiedBrokerName;
				}
				return _mementoWrapper.ImmutableSimplifiedBrokerName;
			}
		}

		public int ServerWebSocketPort
		{
			get
			{
				// Unlike the string properties, the port uses the IsBpaChosen property below, and
				// a memento port of 0 counts as unset.
				if (IsBpaChosen || _mementoWrapper.TradingPort == 0)
				{
					return _buildConfiguration.ServerWebSocketPort;
				}
				return _mementoWrapper.TradingPort;
			}
		}

		public ProxyConfigurationWithFixInfo BuiltInProxyConfiguration => _buildConfiguration.ProxyList;

		/// <summary>
		/// True whenever test tools are hidden, so such builds always use the built-in port.
		/// </summary>
		public bool IsBpaChosen => !_instrumentationConfigurationService.ShowTestTools || _mementoWrapper.IsBpaChosen;

		public string CurrentServer => _mementoWrapper.Server;
	}
}
