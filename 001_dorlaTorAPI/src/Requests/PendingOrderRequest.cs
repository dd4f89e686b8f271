/*
 * Shared base for pending order requests. The constructor fixes the order type, side, volume and
 * target price, which nothing outside the class can change afterwards. The optional label,
 * expiration, stop-loss and take-profit (as prices or as pips) and the symbol stay settable.
 */
using System;
using System.ComponentModel;

namespace dorlaTor.API.Requests
{
  /// <summary>
  /// Hidden from IntelliSense, the API reference and editor browsing, and abstract, so only
  /// subclasses create it.
  /// </summary>
  [HideFromIntellisence, HideFromApiReference, EditorBrowsable(EditorBrowsableState.Never)]
  public abstract class PendingOrderRequest : Request
  {
    protected PendingOrderRequest(PendingOrderType pendingOrderType, TradeType tradeType, int volume, double targetPrice)
    {
      this.PendingOrderType = pendingOrderType;
      this.TradeType = tradeType;
      this.Volume = volume;
      this.TargetPrice = targetPrice;
    }

    public PendingOrderType PendingOrderType { get; private set; }

    public TradeType TradeType { get; private set; }

    public int Volume { get; private set; }

    public double TargetPrice { get; private set; }

    public string Label { get; set; }

    public DateTime? Expiration { get; set; }

    public double? StopLoss { get; set; }

    public double? TakeProfit { get; set; }

    public double? StopLossPips { get; set; }

    public double? TakeProfitPips { get; set; }

    public dorlaTor.API.Internals.Symbol Symbol { get; set; }
  }
}
