using Common.Infrastructure.Server.Services;
using Mobile.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure.Application
{
	/// <summary>
	/// The application type the trading server is told when the app signs in to an account.
	/// </summary>
	public class DroidApplicationTypeStringProvider : IApplicationTypeStringProvider
	{
		public string ApplicationType => PlatformNameProviderConstants.Android;
	}
}
