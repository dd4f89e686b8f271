/*
 * Lists trading error codes with implicit values, so inserting a member renumbers every member
 * after it. ITradeErrorProcessingService.Report takes codes as strings rather than this enum, and
 * members mix naming styles, so any text matching must use each name exactly.
 */
namespace Common.Domain.Trading
{
	public enum ErrorCode
    {
		Error,
        InvalidData,
        TechProblem,
		NotEnoughRights,
		TooFrequent,
        AccountDisabled,
        TradeBadStops,
        TradeBadVolume,
        TradeMarketClosed,
        TradeDisable,
        TradeNoMoney,
        TradeOffQuotes,
        BadExpirationDate,
        TooManyPositions,
        ReconciliationInProgress,
        EntityNotFound,
        ShortSellingNotAllowed,
        TradingBadStake,
        ProtectionIsTooCloseToMarket,
        TradeTooManyReq,
        IncompleteProfile,
        MaxExposureReached,
        UnknownError,
        PellaroAuthFailure,
        UnknownSymbol,
        UserIbIntroductionPending,
        CH_LOGIN_ERROR,
        INVALID_USER_ACCOUNT,
        SlippageHit
    }
}
