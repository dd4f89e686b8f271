/*
 * Reports whether the trading central feature is available on mobile by reading the build
 * configuration, and is exported to the container as one shared instance.
 */
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Targets;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Targets
{
	[Export(InstanceKind.Single, typeof(ITradingCentralAvailabilityService))]
	public class MobileTradingCentralAvailabilityService : ITradingCentralAvailabilityService
	{
		private readonly IBuildConfiguration _buildConfiguration;

		public MobileTradingCentralAvailabilityService(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		/// <summary>
		/// Read on every access, so it always mirrors the configuration's current
		/// ShowTradingCentral value.
		/// </summary>
		public bool IsEnabled
		{
			get { return _buildConfiguration.ShowTradingCentral; }
		}
	}
}
