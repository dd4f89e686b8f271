/*
 * Raises AccountSwitched when the trading account info repository becomes ready with a different
 * login from the one last seen. It remembers whether the repository has ever been ready and what
 * the last login was. If the repository was not ready at construction, its first Ready only
 * records this state and fires nothing. Dispose unsubscribes from Ready.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Registration;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Account
{
[Export(InstanceKind.Single, typeof(ITradingAccountSwitchedEventSource))]
public class TradingAccountSwitchedEventSource : ITradingAccountSwitchedEventSource, IDisposable
{
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
    private bool _hasEverBeenReady;
    private long _lastLogin;

    public TradingAccountSwitchedEventSource(ITradingAccountInfoRepository tradingAccountInfoRepository)
    {

        _tradingAccountInfoRepository = tradingAccountInfoRepository;
        _tradingAccountInfoRepository.Ready += OnRepositoryReady;
        UpdateState();
    }

    public event Action AccountSwitched;

    private void OnRepositoryReady()
    {
        // For example, if the repository was ready with login 100 and then becomes ready with 200,
        // the event fires and 200 is stored as the last login.
        if (_hasEverBeenReady && _lastLogin != _tradingAccountInfoRepository.TradingAccountInfo.Login)
        {
            AccountSwitched.Raise();
        }
        UpdateState();
    }

    private void UpdateState()
    {
        _hasEverBeenReady |= _tradingAccountInfoRepository.IsReady;
        _lastLogin = _tradingAccountInfoRepository.TradingAccountInfo.Login;
    }

    public void Dispose()
    {
        _tradingAccountInfoRepository.Ready -= OnRepositoryReady;
    }
}
}
