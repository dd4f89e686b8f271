/*
 * Returns true only when the cloud credentials repository has finished loading and holds no
 * credentials. While the repository is not ready the result is false, so an unloaded repository is
 * not taken as having no trade accounts. Readiness changes and credential changes both call
 * Invalidate.
 */
using Common.Domain.Repositories.Account;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using System.Linq;

namespace Mobile.Infrastructure.Connection.ValueSources
{
  [Export(InstanceKind.Single, typeof(IUserHasNoTradeAccountsValueSource))]
  public class UserHasNoTradeAccountsValueSource : ValueSource<bool>, IUserHasNoTradeAccountsValueSource
  {
    private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

    public UserHasNoTradeAccountsValueSource(ICloudCredentialsRepository cloudCredentialsRepository)
    {
      _cloudCredentialsRepository = cloudCredentialsRepository;
      _cloudCredentialsRepository.IsReadyChanged += Invalidate;
      _cloudCredentialsRepository.Credentials.Changed += Invalidate;
    }

    protected override bool CalculateValue() =>
      _cloudCredentialsRepository.IsReady && !_cloudCredentialsRepository.Credentials.Any();
  }
}
