/*
 * Exposes the current account's environment name as a single shared service. Its ready status
 * follows the trading account info repository passed to the base wrapper.
 */
using Core.Container.Attributes;
using Core.Container.Registration;
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
[Export(InstanceKind.Single, typeof(IEnvironmentNameProvider))]
public class EnvironmentNameProvider : ReadyStatusWrapper, IEnvironmentNameProvider
{
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    public EnvironmentNameProvider(ITradingAccountInfoRepository tradingAccountInfoRepository)
        : base(tradingAccountInfoRepository)
    {
        _tradingAccountInfoRepository = tradingAccountInfoRepository;
    }

    public string EnvironmentName
    {
        // Reads through to the repository on every access, so it returns the name from whatever
        // account info the repository holds at that moment.
        get { return _tradingAccountInfoRepository.TradingAccountInfo.EnvironmentName; }
    }
}
}
