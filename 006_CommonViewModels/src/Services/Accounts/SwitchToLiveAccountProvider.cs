/*
 * Picks the live trading credentials with the highest balance from the cloud credentials, and
 * takes its readiness from the wrapped repository.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;

namespace Common.ViewModels.Services.Accounts
{
	[Export(InstanceKind.Single, typeof(ISwitchToLiveAccountProvider))]
	public class SwitchToLiveAccountProvider : ReadyStatusWrapper, ISwitchToLiveAccountProvider
	{
		private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

		public SwitchToLiveAccountProvider(ICloudCredentialsRepository cloudCredentialsRepository) : base(cloudCredentialsRepository)
		{
			_cloudCredentialsRepository = cloudCredentialsRepository;
		}

		public ITraderCredentials Get()
		{
			if (!IsReady)
			{
				throw new System.InvalidOperationException("SwitchToLiveAccountProvider is not Ready");
			}

			// Entries with no environment type are skipped. Equal top balances keep source order
			// because OrderByDescending is stable, and no live entry gives null.
			return _cloudCredentialsRepository.Credentials
				.Where(c => c.EnvironmentType.HasValue && c.EnvironmentType.Value == EnvironmentType.Live)
				.OrderByDescending(c => c.Balance)
				.FirstOrDefault();
		}
	}
}
