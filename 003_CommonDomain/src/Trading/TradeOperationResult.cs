/*
 * Result codes of a trade operation, with explicit fixed numbers.
 */
namespace Common.Domain.Trading
{
    public enum TradeOperationResult
    {
        GatewayError = 0,
        ClientDisconnected = 1,
        /// <summary>
        /// Successful is 2, not 0, so a default or uninitialised value reads as GatewayError rather
        /// than success.
        /// </summary>
        Successful = 2,
        Unknown = 3,
        BadVolume = 4,
        NoMoney = 5,
        OffQuotes = 6,
        BrokerBusy = 7,
        Requote = 8,
        TooManyReq = 9,
        TooManyOrders = 10,
        Disable = 11,
        MarketClosed = 12,
        EntityNotFound = 13,
        ExpirationDenied = 14,
        IncompleteProfile = 15,
        BadStops = 16,
        InvalidData = 17
    }
}
