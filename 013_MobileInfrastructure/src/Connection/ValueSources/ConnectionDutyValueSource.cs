/*
 * Decides whether the app must keep its connection up, and calls Invalidate whenever any of its
 * three inputs signals a change. The result is MustBeConnected only when connection is allowed, no
 * authentication screen is on top, and the user is not known to have zero trade accounts. Any one
 * of these failing gives NoDuty.
 */
using Common.Domain.ValueSources;
using Common.Infrastructure.Connection.Connections;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Connection.ValueSources
{
  [Export(InstanceKind.Single, typeof(IConnectionDutyValueSource))]
  public class ConnectionDutyValueSource : ValueSource<ConnectionDuty>, IConnectionDutyValueSource
  {
    private readonly IAuthenticationViewModelShownValueSource _authenticationViewModelShownValueSource;
    private readonly IConnectionAllowanceService _connectionAllowanceService;
    private readonly IUserHasNoTradeAccountsValueSource _userHasNoTradeAccountsValueSource;

    public ConnectionDutyValueSource(IAuthenticationViewModelShownValueSource authenticationViewModelShownValueSource,
      IConnectionAllowanceService connectionAllowanceService, IUserHasNoTradeAccountsValueSource userHasNoTradeAccountsValueSource)
    {
      _authenticationViewModelShownValueSource = authenticationViewModelShownValueSource;
      _connectionAllowanceService = connectionAllowanceService;
      _userHasNoTradeAccountsValueSource = userHasNoTradeAccountsValueSource;
      _authenticationViewModelShownValueSource.Invalidated += Invalidate;
      _connectionAllowanceService.AllowanceChanged += Invalidate;
      _userHasNoTradeAccountsValueSource.Invalidated += Invalidate;
    }

    /// <summary>
    /// For example, with connection allowed but the login screen showing, the result is NoDuty. It
    /// becomes MustBeConnected once that screen is left, provided the no-accounts check is still
    /// false.
    /// </summary>
    protected override ConnectionDuty CalculateValue() => _connectionAllowanceService.IsConnectionAllowed &&
                                                          !_authenticationViewModelShownValueSource.Value &&
                                                          !_userHasNoTradeAccountsValueSource.Value
      ? ConnectionDuty.MustBeConnected
      : ConnectionDuty.NoDuty;
  }
}
