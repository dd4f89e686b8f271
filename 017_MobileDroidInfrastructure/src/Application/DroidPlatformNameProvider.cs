/*
 * Android IPlatformNameProvider: both names are fixed constants, with Name the Android value.
 */
using Common.Infrastructure.Server.Services;
using Mobile.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure.Application
{
	public class DroidPlatformNameProvider : IPlatformNameProvider
	{
		public string Name => PlatformNameProviderConstants.Android;

		public string CommonName => PlatformNameProviderConstants.CommonName;
	}
}
