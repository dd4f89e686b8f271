/*
 * Creates a pending order request with its type fixed to Stop, forwarding side, volume and target
 * price.
 */
using System;

namespace dorlaTor.API.Requests
{
  [Obsolete("Use PlaceStopOrder instead")]
  public class StopOrderRequest : PendingOrderRequest
  {
    public StopOrderRequest(TradeType tradeType, int volume, double targetPrice)
      : base(PendingOrderType.Stop, tradeType, volume, targetPrice)
    {
    }
  }
}
