/*
 * Derives instrumentation settings from the build configuration.
 */
using Common.Domain.Application;
using Common.Domain.Application.Configuration;

namespace Common.Infrastructure.Configuration
{
	public class InstrumentationConfigurationService : IInstrumentationConfigurationService
	{
		private readonly IBuildConfiguration _buildConfiguration;

		public InstrumentationConfigurationService(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		/// <summary>
		/// Local builds get a suffix: for product name App and version 1.2, a local build yields
		/// "App_Local 1.2" and any other build yields "App 1.2".
		/// </summary>
		public string SimplifiedProductNameWithVersion =>
			(_buildConfiguration.IsLocalBuild ? _buildConfiguration.SimplifiedProductName + "_Local" : _buildConfiguration.SimplifiedProductName) + " " + _buildConfiguration.Version;

		/// <summary>
		/// Test tools are shown in every local build regardless of the build's own flag.
		/// </summary>
		public bool ShowTestTools => _buildConfiguration.IsLocalBuild || _buildConfiguration.ShowTestTools;

		public bool IsLocalBuild => _buildConfiguration.IsLocalBuild;

		public int MemoryLogMaxMessages => _buildConfiguration.MemoryLogMaxMessages;
	}
}
