namespace dorlaTor.API
{
    /// <summary>
    /// Kind of a pending order. Only Stop and StopLimit orders carry a stop order trigger method,
    /// and only StopLimit orders a stop limit range.
    /// </summary>
    public enum PendingOrderType
    {
        Limit,
        Stop,
        StopLimit,
        MarketRange
    }
}
