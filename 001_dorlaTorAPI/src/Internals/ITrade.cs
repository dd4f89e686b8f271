/*
 * Legacy trading contract in which every member is marked Obsolete and hidden from editor
 * browsing. All but IsExecuting and Send carry a message naming the newer call to use instead.
 * Market order creation takes a Symbol and an int volume. The limit and stop variants add a target
 * price plus optional stop loss, take profit and expiration. Position and pending-order edits take
 * nullable stop loss and take profit values.
 */
using System;
using System.ComponentModel;

namespace dorlaTor.API.Internals;

[Obsolete]
[HideFromIntellisence]
[HideFromApiReference]
[EditorBrowsable(EditorBrowsableState.Never)]
public interface ITrade
{
    [Obsolete]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [HideFromIntellisence]
    bool IsExecuting { get; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use ClosePosition instead")]
    void Close(Position position);

    [Obsolete("Use ExecuteMarketOrder instead")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CreateBuyMarketOrder(Symbol symbol, int volume);

    [Obsolete("Use ExecuteMarketOrder instead")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CreateSellMarketOrder(Symbol symbol, int volume);

    [Obsolete("Use ExecuteMarketOrder instead")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CreateMarketOrder(TradeType tradeType, Symbol symbol, int volume);

    /// <summary>
    /// stopLoss, takeProfit and expiration default to null, so a caller may pass only symbol,
    /// volume and target price; the same holds for the three overloads below.
    /// </summary>
    [Obsolete("Use PlaceLimitOrder instead")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CreateBuyLimitOrder(Symbol symbol, int volume, double targetPrice, double? stopLoss = null, double? takeProfit = null, DateTime? expiration = null);

    [Obsolete("Use PlaceLimitOrder instead")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CreateSellLimitOrder(Symbol symbol, int volume, double targetPrice, double? stopLoss = null, double? takeProfit = null, DateTime? expiration = null);

    [Obsolete("Use PlaceStopOrder instead")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CreateBuyStopOrder(Symbol symbol, int volume, double targetPrice, double? stopLoss = null, double? takeProfit = null, DateTime? expiration = null);

    [Obsolete("Use PlaceStopOrder instead")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CreateSellStopOrder(Symbol symbol, int volume, double targetPrice, double? stopLoss = null, double? takeProfit = null, DateTime? expiration = null);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use ModifyPosition instead")]
    void ModifyPosition(Position position, double? stopLoss,
        double? takeProfit);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use CancelPendingOrder instead")]
    void DeletePendingOrder(PendingOrder order);

    /// <summary>
    /// This overload takes no target price and defaults expirationTime to null. The next one adds
    /// targetPrice and gives expirationTime no default, so callers must pass it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use ModifyPendingOrder instead")]
    void ModifyPendingOrder(PendingOrder order, double? stopLoss, double? takeProfit, DateTime? expirationTime = null);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use ModifyPendingOrder instead")]
    void ModifyPendingOrder(PendingOrder order, double targetPrice, double? stopLoss, double? takeProfit, DateTime? expirationTime);

    /// <summary>
    /// Takes a request object from the Requests namespace; its Obsolete attribute names no
    /// replacement.
    /// </summary>
    [Obsolete]
    [HideFromIntellisence]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void Send(Requests.Request request);
}
