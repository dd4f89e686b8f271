/*
 * Supplies the anonymous analytics identifier by returning the machine identifier from the
 * injected provider, and is registered as a single shared instance.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation;

namespace Common.Infrastructure.Analytic
{
	[Export(InstanceKind.Single, typeof (IAnalyticsAnonymousIdProvider))]
	public class AnalyticsAnonymousIdProvider : IAnalyticsAnonymousIdProvider
	{
		private readonly IUserMachineIdProvider _userMachineIdProvider;

		public AnalyticsAnonymousIdProvider(IUserMachineIdProvider userMachineIdProvider)
		{
			_userMachineIdProvider = userMachineIdProvider;
		}

		public string GetAnonymousId()
		{
			return _userMachineIdProvider.Id;
		}
	}
}
