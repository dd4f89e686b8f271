/*
 * Holds the inputs of a market order: side and volume are fixed by the constructor, while the
 * label, slippage, stop-loss and take-profit distances in pips, and the symbol can still be set
 * afterwards.
 */
using System;

namespace dorlaTor.API.Requests
{
  [Obsolete("Use ExecuteMarketOrder instead")]
  public class MarketOrderRequest : Request
  {
    public MarketOrderRequest(TradeType tradeType, int volume)
    {
      this.TradeType = tradeType;
      this.Volume = volume;
    }
    
    public TradeType TradeType
    {
      get;
      private set;
    }

    public int Volume
    {
      get;
      private set;
    }
    
    public string Label
    {
      get;
      set;
    }

    public double? SlippagePips
    {
      get;
      set;
    }

    public double? StopLossPips
    {
      get;
      set;
    }

    public double? TakeProfitPips
    {
      get;
      set;
    }

    public Internals.Symbol Symbol { get; set; }
  }
}
