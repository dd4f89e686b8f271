/*
 * Adds an "account" property to internal analytics events, holding the current trading account's
 * login as text.
 */
using Common.Domain.Account;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
  [Export(InstanceKind.Single, typeof(ITradingAccountPropertyProvider))]
  public class TradingAccountPropertyProvider : ITradingAccountPropertyProvider
  {
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    public TradingAccountPropertyProvider(ITradingAccountInfoRepository tradingAccountInfoRepository)
    {
      _tradingAccountInfoRepository = tradingAccountInfoRepository;
    }

    /// <summary>
    /// When no trading account info is available, the property is "unknown". Otherwise Login is
    /// converted with ToString at the time of the call.
    /// </summary>
    public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
      => internalAnalyticEvent.AddProperty("account", _tradingAccountInfoRepository.TradingAccountInfo?.Login.ToString() ?? "unknown");
  }
}
