namespace dorlaTor.API
{
    /// <summary>
    /// Side of a trade. ReversePosition maps Buy to Sell and anything else to Buy.
    /// </summary>
    public enum TradeType
    {
        Buy,
        Sell
    }
}
