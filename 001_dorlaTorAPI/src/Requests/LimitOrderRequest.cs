/*
 * Creates a pending order request with its type fixed to Limit, forwarding side, volume and target
 * price.
 */
using System;

namespace dorlaTor.API.Requests
{
  [Obsolete("Use PlaceLimitOrder instead")]
  public class LimitOrderRequest : PendingOrderRequest
  {
    public LimitOrderRequest(TradeType tradeType, int volume, double targetPrice)
      : base(PendingOrderType.Limit, tradeType, volume, targetPrice)
    {
    }
  }
}
