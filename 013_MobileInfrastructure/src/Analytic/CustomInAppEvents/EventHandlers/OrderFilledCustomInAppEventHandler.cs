/*
 * Logs an analytics event for each filled order the order repository reports. The event is named
 * "liveOrderFilled" or "demoOrderFilled" depending on the current trading account's environment.
 * The data carries plant, broker name, symbol, executed volume and order type. Live fills also
 * carry a revenue figure computed from the volume and the build's revenue divider.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Trading.Orders;
using Core.Framework.Extension.Application;
using Common.Domain.Parameters;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  public class OrderFilledCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IDevFailService _devFailService;
    private readonly IOrderRepository _orderRepository;
    private readonly IServerParametersService _serverParametersService;
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    public OrderFilledCustomInAppEventHandler(
      ILogEventService logEventService,
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
      IOrderRepository orderRepository,
      ITradingAccountInfoRepository tradingAccountInfoRepository,
      IBuildConfiguration buildConfiguration,
      IDevFailService devFailService,
      IServerParametersService serverParametersService)
      : base(logEventService, cIdMainConnectionStatusProvider)
    {
      _orderRepository = orderRepository;
      _tradingAccountInfoRepository = tradingAccountInfoRepository;
      _buildConfiguration = buildConfiguration;
      _devFailService = devFailService;
      _serverParametersService = serverParametersService;
      _orderRepository.OrderFilled += OnOrderFilled;
    }

    private void OnOrderFilled(OrderFilledEventArgs eventArgs)
    {
      // Fills that arrive before the trading account info is ready are dropped, not queued,
      // because the live/demo choice depends on that info.
      if (!_tradingAccountInfoRepository.IsReady)
        return;

      var isLive = _tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Live;
      var eventName = isLive ? "liveOrderFilled" : "demoOrderFilled";

      var order = eventArgs.Order;
      var volume = order.ExecutedSize.Volume;

      var eventData = new Dictionary<string, string>
      {
        { "plant", _serverParametersService.PlantId },
        { "brokerName", _serverParametersService.ImmutableSimplifiedBrokerName },
        { "symbolName", order.SymbolName },
        { "volume", volume.ToString() },
        { "orderType", order.OrderType.ToString() }
      };

      // Demo fills never get a revenue entry.
      if (isLive)
        eventData["revenue"] = GetRevenue(volume).ToString();

      LogEvent(eventName, eventData);
    }

    /// <summary>
    /// Divides the volume by the build's revenue divider; for example, volume 1000 with divider 100
    /// gives 10.
    /// </summary>
    private decimal GetRevenue(decimal volume)
    {
      var revenueDivider = _buildConfiguration.RevenueDivider;

      // A zero divider would make the division fail and a negative one would give a negative
      // revenue. In either case the problem is reported through the dev-fail service and revenue
      // is logged as 0.
      if (revenueDivider <= 0)
      {
        _devFailService.FailIfNeeded("revenueDivider must be greater than zero. Please, verify the build configuration.");
        return decimal.Zero;
      }

      return volume / revenueDivider;
    }

    /// <summary>
    /// Detaches from the repository's OrderFilled event.
    /// </summary>
    public void Dispose() =>
      _orderRepository.OrderFilled -= OnOrderFilled;
  }
}
