/*
 * Hands out auth-token requests for a given account id. Each call creates a new token promise and
 * gives it the main connection manager and a power-consuming main-thread timer factory; the
 * promise itself does the work.
 */
using System.Threading;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
	[Export(InstanceKind.Single, typeof(IHubAuthTokenService))]
	public class HubAuthTokenService : IHubAuthTokenService
	{
		private readonly ICIdMainConnectionManager _cIdMainCommunicator;
		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

		public HubAuthTokenService(ICIdMainConnectionManager cIdMainCommunicator,
			IPowerConsumingMainThreadTimerFactory timerFactory)
		{
			_cIdMainCommunicator = cIdMainCommunicator;
			_timerFactory = timerFactory;
		}

		/// <summary>
		/// Nothing is cached: each call returns a fresh promise, and the cancellation token is
		/// passed through unchanged.
		/// </summary>
		public IPromise<CIdAuthTokenResult> RequestAuthToken(long pellaroTraderAccountId, CancellationToken cancellationToken)
		{
			return new CIdAuthTokenPromise(_cIdMainCommunicator, _timerFactory, pellaroTraderAccountId, cancellationToken);
		}
	}
}
