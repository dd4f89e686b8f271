/*
 * Parameter key strings for custom in-app analytics events, covering user, plant, broker, symbol,
 * volume, revenue and order type.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
  public static class EventKeys
  {
    public const string UserId = "userId";
    public const string Plant = "plant";
    public const string BrokerName = "brokerName";
    public const string SymbolName = "symbolName";
    public const string Volume = "volume";
    public const string Revenue = "revenue";
    public const string OrderType = "orderType";
  }
}
