/*
 * Builds the full application name by joining the build configuration's title and the platform's
 * common name with one space. Both sources are injected and read again on every call.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Services
{
	[Export(InstanceKind.Single, typeof (IFullApplicationNameProvider))]
	public class FullApplicationNameProvider : IFullApplicationNameProvider
	{
		private readonly IPlatformNameProvider _platformNameProvider;
		private readonly IBuildConfiguration _commonBuildConfiguration;

		public FullApplicationNameProvider(IPlatformNameProvider platformNameProvider, IBuildConfiguration commonBuildConfiguration)
		{
			_platformNameProvider = platformNameProvider;
			_commonBuildConfiguration = commonBuildConfiguration;
		}

		public string GetName()
		{
			string title = _commonBuildConfiguration.Title;
			string platformName = _platformNameProvider.CommonName;

			// A title of "X" and a platform name of "Y" give "X Y".
			return title + " " + platformName;
		}
	}
}
