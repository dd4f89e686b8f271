/*
 * Defines the base class every robot derives from: empty virtual hooks for derived robots to
 * override, a Stop method that defers to an injected stop service, and a large set of order and
 * position methods. The trading methods form overload chains. Each shorter overload fills one or
 * more defaults (null, false, or a value read from the existing order or position) and forwards to
 * a longer one, until a terminal overload resolves trigger methods through DefaultValueHelper and
 * calls the matching method on NewTrade. Synchronous methods return a TradeResult, while the Async
 * ones return a TradeOperation and pass an optional callback through unchanged. Overloads taking a
 * Symbol convert it to symbol.Code, and long volumes to double, before joining the string-based
 * chain.
 */
using System;
using System.ComponentModel;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// All robots are derived from this class.
    /// The class implements the life cycle of a robot and all methods that are meant to be
    /// provided for a robot by the user.
    /// The lifecycle methods do nothing by default.
    /// They can be overriden by the implemented robot.
    /// </summary>
    public class Robot: Algo
    {
        /// <summary>
        /// Takes no arguments and assigns nothing, so StopCBotService, NewTrade, Account and Trade
        /// start unassigned. Code in this assembly must set them through their internal setters
        /// before the robot can stop itself, trade or read its account.
        /// </summary>
        public Robot()
        {
        }
        /// <summary>
        /// The service that Stop forwards to. It is read only through the null-conditional call in
        /// Stop, so an unset service makes Stop return quietly instead of throwing. Being internal,
        /// it can be assigned only from inside this assembly.
        /// </summary>
        internal IStopAlgoService StopCBotService { get; set; }

        #region Protected methods

        #region Appearance

        /// <summary>
        /// Called when the robot is started.
        /// Provides the opportunity to initialize robot trade watchers, indicators, etc.
        /// </summary>
        protected internal virtual void OnStart()
        {
        }

        #endregion

        #region Robot lifecycle

        /// <summary>
        /// Called when the robot is stopped.
        /// Provides the opportunity to save the robot's state
        /// </summary>
        protected internal virtual void OnStop()
        {
        }

        /// <summary>
        /// Called when new tick is recieved for the trade watcher the robot is running on.
        /// Gives the opportunity to analyze the market
        /// </summary>
        protected internal virtual void OnTick()
        {
        }

        /// <summary>
        /// Called when a new bar is received for the trade watcher the robot is running on.
        /// Gives the opportunity to analyze the market        
        /// </summary>
        protected internal virtual void OnBar()
        {
        }

        /// <summary>
        /// Called when an error occurs. 
        /// </summary>
        /// <param name="error"></param> The error (Runtime, InvalidTradeOperation, NotScheduled)
        protected internal virtual void OnError(Error error)
        {
        }

        #endregion

        #endregion

        #region Public properties

        #region Instance

        /// <summary>
        /// Receives every order and position request made in this class: each public trading
        /// overload, directly or through a chain, ends in a call on this object. Its parameter
        /// order differs from the robot's in places, for example volume before targetPrice when
        /// modifying pending orders. Nothing here checks it for null, so it must be assigned before
        /// any trading method or LastResult is used.
        /// </summary>
        internal NewTrade NewTrade { get; set; }
        /// <summary>
        /// The Account of the current user.
        /// Allows accessing the user's cash and equity, calculating margin, etc.
        /// </summary>
        public IAccount Account { get; internal set; }

        #endregion

        #endregion

        #region Public methods

        #region Robot lifecycle

        /// <summary>
        /// Informs the robot it has to stop.
        /// Will trigger a call to OnStop
        /// </summary>
        public void Stop()
        {
            // Thanks to the null-conditional operator, a robot whose stop service was never
            // assigned simply returns here. Any call to OnStop has to come from the service,
            // because this method does not invoke OnStop itself.
            StopCBotService?.Stop();
        }

        #endregion

        #region Trading

        /// <summary>
        /// Gets the last trade result performed by ExecuteMarketOrder.
        /// </summary>
        public TradeResult LastResult
        {
            // Read-only to robot code. The value is not stored in Robot at all but read from the
            // NewTrade object on each access.
            get
            {
                // Delegates straight to NewTrade, so reading this property before NewTrade is
                // assigned throws a NullReferenceException.
                return NewTrade.LastResult;
            }
        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// Returns a string that represents the instance
        /// </summary>
        /// <returns>The value of the Name property</returns>
        public override string ToString()
        {
            // GetType returns the runtime type, so a derived class named GridBot yields "GridBot"
            // rather than "Robot". Name is used rather than FullName, so no namespace is included.
            return GetType().Name;
        }

        #endregion

        #endregion

        /// <summary>
        /// Overridable scoring hook. The base implementation ignores args entirely and returns
        /// zero, so a robot that does not override it reports 0 for every call.
        /// </summary>
        protected internal virtual double GetFitness(GetFitnessArgs args)
        {
            return 0;
        }

        #region Deprecated

        /// <summary>
        /// Empty virtual kept so existing overrides still compile. The attribute set hides it from
        /// code completion and from the generated API reference, and the Obsolete message steers
        /// users toward the Positions.Opened event.
        /// </summary>
        [HideFromApiReference]
        [HideFromIntellisence]
        [Obsolete("Subscribe to Positions.Opened event instead")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual void OnPositionOpened(Position openedPosition)
        {
        }

        /// <summary>
        /// Same pattern as the position-opened hook: an empty body and hidden from editors and API
        /// listings. Nothing in this class calls it, so any invocation comes from outside Robot.
        /// </summary>
        [HideFromApiReference]
        [HideFromIntellisence]
        [Obsolete("Subscribe to Positions.Closed event instead")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual void OnPositionClosed(Position position)
        {
        }

        /// <summary>
        /// Third hook of this hidden group, for newly created pending orders. It has an empty body
        /// like the others, so an override is the only way it does anything.
        /// </summary>
        [HideFromApiReference]
        [HideFromIntellisence]
        [Obsolete("Subscribe to PendingOrders.Created event instead")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual void OnPendingOrderCreated(PendingOrder newOrder)
        {
        }

        /// <summary>
        /// Public getter with an internal setter: robot code can read it, but only this assembly
        /// assigns it. The trading overloads in this class never go through it; they all use
        /// NewTrade.
        /// </summary>
        [HideFromIntellisence]
        [HideFromApiReference]
        [Obsolete]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ITrade Trade { get; internal set; }

        #region PlaceLimitOrder
        /// <summary>
        /// Shortest limit-order overload; it passes null as the label. Each following overload adds
        /// one parameter and fills the next with null or false, so every synchronous string-based
        /// limit order ends in the eleven-argument overload that calls NewTrade.PlaceLimitOrder.
        /// </summary>
        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice) =>
            PlaceLimitOrder(tradeType, symbolName, volume, targetPrice, null);

        /// <summary>
        /// Adds the label. Stop loss and take profit both go on as null.
        /// </summary>
        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label) =>
            PlaceLimitOrder(tradeType, symbolName, volume, targetPrice, label, null, null);

        /// <summary>
        /// Adds stop loss and take profit in pips and forwards with a null expiration.
        /// </summary>
        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips) =>
            PlaceLimitOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Adds the expiration and forwards with a null comment.
        /// </summary>
        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label,
                                           double? stopLossPips , double? takeProfitPips, DateTime? expiration) =>
            PlaceLimitOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// Adds the comment and fixes hasTrailingStop to false. A caller who never mentions
        /// trailing stops therefore reaches NewTrade with false.
        /// </summary>
        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment) =>
            PlaceLimitOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false);

        /// <summary>
        /// Derives the stop-loss trigger method from stopLossPips alone, using the one-argument
        /// helper. A caller who names no trigger method, including one who gave no stop loss, still
        /// reaches the terminal overload with whatever DefaultValueHelper returns for that value.
        /// </summary>
        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, bool hasTrailingStop) =>
            PlaceLimitOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop,
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips));

        /// <summary>
        /// Terminal synchronous limit overload. The two-argument helper receives both the given
        /// trigger method and stopLossPips, so a value already derived by the previous overload is
        /// resolved a second time before NewTrade.PlaceLimitOrder is called. The argument order
        /// here matches NewTrade's parameter order one for one.
        /// </summary>
        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, bool hasTrailingStop, 
                                           StopTriggerMethod? stopLossTriggerMethod) =>
            NewTrade.PlaceLimitOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop,
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips));
        #endregion PlaceLimitOrder

        #region PlaceLimitOrderAsync
        /// <summary>
        /// The async limit chain mirrors the synchronous one but returns a TradeOperation and
        /// carries the callback as the last argument at every step. This first overload skips ahead
        /// by passing null for label, stop loss, take profit and expiration in one call, which
        /// binds to the expiration overload.
        /// </summary>
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbolName, volume, targetPrice, null, null, null, null, callback);

        /// <summary>
        /// Adds the label and, like the shortest overload, jumps straight to the expiration
        /// overload with nulls for stop loss, take profit and expiration.
        /// </summary>
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                                   string label, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbolName, volume, targetPrice, label, null, null, null, callback);

        /// <summary>
        /// Adds stop loss and take profit; expiration is sent on as null.
        /// </summary>
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                                  string label, double? stopLossPips, double? takeProfitPips, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Adds the expiration and forwards with a null comment.
        /// </summary>
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Adds the comment and sets hasTrailingStop to false before forwarding.
        /// </summary>
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                                   string comment, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false, callback);

        /// <summary>
        /// Derives the trigger method from stopLossPips with the one-argument helper, the same way
        /// as the synchronous chain.
        /// </summary>
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                                   string comment, bool hasTrailingStop, 
                                                   Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop, 
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), callback);

        /// <summary>
        /// Terminal async limit overload. It resolves the trigger method with both inputs and hands
        /// the callback to NewTrade.PlaceLimitOrderAsync untouched; no overload in this chain
        /// substitutes a default delegate, so a null callback reaches NewTrade as null.
        /// </summary>
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label,
                                                   double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, bool hasTrailingStop,
                                                   StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null) =>
            NewTrade.PlaceLimitOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop, 
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), callback);
        #endregion PlaceLimitOrderAsync

        #region PlaceLimitOrder obsolete

        /// <summary>
        /// Symbol-based limit overloads come in long and double volume pairs. The long overloads
        /// keep volume as long through each step and convert it only at the comment overload. After
        /// that both paths share the double chain, which ends by calling the string-based terminal
        /// overload with symbol.Code.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, null);

        /// <summary>
        /// Double-volume twin of the previous overload. It passes a null label and continues along
        /// the double chain.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, null);

        /// <summary>
        /// Long volume with a label. It forwards null stop loss and take profit to the next long
        /// overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, null, null);

        /// <summary>
        /// Double-volume counterpart of the labelled long overload, with null stop loss and take
        /// profit.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, null, null);

        /// <summary>
        /// Long volume plus stop loss and take profit; expiration is filled with null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Double-volume overload that adds stop loss and take profit and fills expiration with
        /// null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Long volume with expiration; forwards a null comment to the long comment overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// Double-volume overload with expiration; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// The explicit cast is where the long path joins the double path. Without it, a long
        /// volume with these nine arguments would bind to this same overload and recurse until the
        /// stack overflows.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment) =>
            PlaceLimitOrder(tradeType, symbol, (double)volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment);

        /// <summary>
        /// Fills hasTrailingStop with false before continuing.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false);

        /// <summary>
        /// Derives the stop-loss trigger method from stopLossPips alone, matching the string-based
        /// chain at the same step.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, bool hasTrailingStop) =>
            PlaceLimitOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop,
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips));

        /// <summary>
        /// Converts the Symbol to its Code and hands everything to the string-based terminal
        /// overload, where the trigger method is resolved again with the two-argument helper. A
        /// null symbol throws a NullReferenceException here, at symbol.Code.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label,
                                           double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, bool hasTrailingStop, 
                                           StopTriggerMethod? stopLossTriggerMethod) =>
            PlaceLimitOrder(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop, 
                stopLossTriggerMethod);
        #endregion PlaceLimitOrder


        #region PlaceLimitOrderAsync obsolete
        /// <summary>
        /// Async Symbol overloads also come in long and double pairs. This one passes null for
        /// label, stop loss, take profit and expiration together, which lands on the long
        /// expiration overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, null, null, null, null, callback);

        /// <summary>
        /// Double-volume twin that jumps straight to the double expiration overload with four
        /// nulls.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, null, null, null, null, callback);

        /// <summary>
        /// Long volume with a label; stop loss, take profit and expiration go on as null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                   Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, null, null, null, callback);

        /// <summary>
        /// Double-volume overload with a label; it skips directly to the double expiration
        /// overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                    Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, null, null, null, callback);

        /// <summary>
        /// Long volume with stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, 
                                                    string label, double? stopLossPips, double? takeProfitPips, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips,  null, callback);

        /// <summary>
        /// Double-volume overload with stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice,
                                                    string label, double? stopLossPips, double? takeProfitPips, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Long volume with expiration; forwards a null comment to the long comment overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, 
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Double-volume overload with expiration; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice,
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Converts the long volume to double and sets hasTrailingStop to false in the same call,
        /// so the long path joins the double chain at the trailing-stop overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, 
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                                   string comment, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, (double)volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false, callback);

        /// <summary>
        /// Double-volume comment overload. It sets hasTrailingStop to false and keeps the callback
        /// last.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration,
                                                   string comment, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false, callback);

        /// <summary>
        /// Derives the trigger method from stopLossPips alone, then forwards with the callback.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                                   string label, double? stopLossPips, double? takeProfitPips, DateTime? expiration,
                                                   string comment, bool hasTrailingStop, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop, 
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), callback);

        /// <summary>
        /// Final Symbol-based async limit overload. It passes symbol.Code and the other arguments
        /// unchanged to the string-based terminal overload, which resolves the trigger method once
        /// more.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label,
                                                   double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                   bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null) =>
            PlaceLimitOrderAsync(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop, 
                stopLossTriggerMethod, callback);
        #endregion PlaceLimitOrderAsync
        #endregion Deprecated

        #region ExecuteMarketOrder

        /// <summary>
        /// Shortest market-order overload. From here each overload adds one parameter until the
        /// terminal overload calls NewTrade.ExecuteMarketOrder.
        /// </summary>
        public TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume) =>
            ExecuteMarketOrder(tradeType, symbolName, volume, null);

        /// <summary>
        /// Adds the label; stop loss and take profit go on as null.
        /// </summary>
        public TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume, string label) =>
            ExecuteMarketOrder(tradeType, symbolName, volume, label, null, null);

        /// <summary>
        /// Adds stop loss and take profit; the comment is filled with null.
        /// </summary>
        public TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume, string label, 
                                              double? stopLossPips, double? takeProfitPips) =>
            ExecuteMarketOrder(tradeType, symbolName, volume, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Adds the comment and fixes hasTrailingStop to false.
        /// </summary>
        public TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume, string label, 
                                              double? stopLossPips, double? takeProfitPips, string comment) =>
            ExecuteMarketOrder(tradeType, symbolName, volume, label, stopLossPips, takeProfitPips, comment, false);

        /// <summary>
        /// Derives the stop-loss trigger method from stopLossPips alone with the one-argument
        /// helper.
        /// </summary>
        public TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume, string label,
                                              double? stopLossPips, double? takeProfitPips, string comment, bool hasTrailingStop) =>
            ExecuteMarketOrder(tradeType, symbolName, volume, label, stopLossPips, takeProfitPips, comment, hasTrailingStop,
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips));

        /// <summary>
        /// Calls the same NewTrade.ExecuteMarketOrder that ExecuteMarketRangeOrder uses, but passes
        /// null in the two slots where the range overload puts marketRangePips and basePrice. Those
        /// nulls are the only difference between a plain market order and a range order at that
        /// call. Stop loss and take profit reach NewTrade exactly as given.
        /// </summary>
        public TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume, string label, 
                                              double? stopLossPips, double? takeProfitPips, string comment, bool hasTrailingStop, 
                                              StopTriggerMethod? stopLossTriggerMethod) =>
            NewTrade.ExecuteMarketOrder(tradeType, symbolName, volume, label, stopLossPips, takeProfitPips, null, null, comment, hasTrailingStop,
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips));

        #endregion ExecuteMarketOrder

        #region ExecuteMarketOrderAsync
        /// <summary>
        /// The async market chain returns a TradeOperation and carries the callback as the final
        /// argument. This first overload passes a null label.
        /// </summary>
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbolName, volume, null, callback);
        /// <summary>
        /// Adds the label and forwards null stop loss and take profit.
        /// </summary>
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, string label, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbolName, volume, label, null, null, callback);
        /// <summary>
        /// Adds stop loss and take profit and forwards a null comment.
        /// </summary>
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbolName, volume, label, stopLossPips, takeProfitPips, null, callback);
        /// <summary>
        /// From this overload onward, stop loss and take profit pass through ToNullIfNaNOrInfinity
        /// at every remaining step. The synchronous market chain hands them to NewTrade without
        /// that call.
        /// </summary>
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, string comment, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbolName, volume, label, stopLossPips.ToNullIfNaNOrInfinity(), 
                takeProfitPips.ToNullIfNaNOrInfinity(), comment, false, callback);
        /// <summary>
        /// Sets up the trigger method with the one-argument helper. The helper is given the raw
        /// stopLossPips parameter, not the value returned by ToNullIfNaNOrInfinity.
        /// </summary>
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, string comment, bool hasTrailingStop, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbolName, volume, label, stopLossPips.ToNullIfNaNOrInfinity(), takeProfitPips.ToNullIfNaNOrInfinity(), 
                comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), callback);
        /// <summary>
        /// Terminal async market overload. Like the synchronous overload, it sends null for market
        /// range and base price, and it resolves the trigger method from the given value and the
        /// raw stopLossPips.
        /// </summary>
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, string comment, bool hasTrailingStop, 
                                                      StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null) =>
            NewTrade.ExecuteMarketOrderAsync(tradeType, symbolName, volume, label, stopLossPips.ToNullIfNaNOrInfinity(), 
                takeProfitPips.ToNullIfNaNOrInfinity(), null, null, comment, hasTrailingStop, 
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), callback);
        #endregion ExecuteMarketOrderAsync

        #region ExecuteMarketOrder obsolete
        /// <summary>
        /// Symbol-based market orders also come in long and double pairs. The long overloads carry
        /// volume as long until the comment overload casts it, after which both paths end in the
        /// branching overload that chooses between a range order and a plain market order.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, long volume) =>
            ExecuteMarketOrder(tradeType, symbol, volume, null);

        /// <summary>
        /// Double-volume twin of the previous overload; it adds a null label.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, double volume) =>
            ExecuteMarketOrder(tradeType, symbol, volume, null);

        /// <summary>
        /// Long volume with a label; stop loss and take profit are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, long volume, string label) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, null, null);

        /// <summary>
        /// Double-volume overload with a label; stop loss and take profit are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, double volume, string label) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, null, null);

        /// <summary>
        /// Long volume with stop loss and take profit. It binds to the long overload that also
        /// takes marketRangePips, passing null for it.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, long volume, string label, double? stopLossPips, double? takeProfitPips) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Double-volume counterpart that forwards a null marketRangePips.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, double? takeProfitPips) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Long volume with a market range; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, long volume, string label, double? stopLossPips, double? takeProfitPips,
                                              double? marketRangePips) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, marketRangePips, null);

        /// <summary>
        /// Double-volume overload with a market range; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, double? takeProfitPips,
                                              double? marketRangePips) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, marketRangePips, null);

        /// <summary>
        /// The cast moves the call onto the double overload. With a long argument and the same
        /// eight parameters, the call would bind to this overload again and recurse.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, long volume, string label, double? stopLossPips, double? takeProfitPips,
                                              double? marketRangePips, string comment) =>
            ExecuteMarketOrder(tradeType, symbol, (double)volume, label, stopLossPips, takeProfitPips, marketRangePips, comment);

        /// <summary>
        /// Fills hasTrailingStop with false.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, double? takeProfitPips,
                                              double? marketRangePips, string comment) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, marketRangePips, comment, false);
        
        /// <summary>
        /// Derives the trigger method from stopLossPips alone before reaching the branching
        /// overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, double? takeProfitPips,
                                              double? marketRangePips, string comment, bool hasTrailingStop) =>
            ExecuteMarketOrder(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, marketRangePips, comment, hasTrailingStop,
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips));

        /// <summary>
        /// Branches on the market range. With a range, it routes to ExecuteMarketRangeOrder using
        /// the symbol's current price as the base; without one, it routes to the plain string-based
        /// market order. Both branches pass symbol.Code, so a null symbol throws before any order
        /// is sent.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ExecuteMarketOrder(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, double? takeProfitPips,
                                              double? marketRangePips, string comment, bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod)
        {
            // Picks the base price by side: Bid for a sell, Ask for anything else. For example,
            // with Bid 1.1050 and Ask 1.1052, a sell uses 1.1050 and a buy uses 1.1052. The price
            // is read at this moment from the Symbol object.
            if (marketRangePips.HasValue)
                return ExecuteMarketRangeOrder(tradeType, symbol.Code, volume, marketRangePips.Value,
                    tradeType == TradeType.Sell ? symbol.Bid : symbol.Ask, label, stopLossPips, takeProfitPips, comment, hasTrailingStop, 
                    stopLossTriggerMethod);

            // No market range was given, so this becomes an ordinary market order. The
            // already-resolved trigger method is passed on and resolved again in the string chain.
            return ExecuteMarketOrder(tradeType, symbol.Code, volume, label, stopLossPips, takeProfitPips, comment, hasTrailingStop, stopLossTriggerMethod);
        }
        #endregion ExecuteMarketOrder obsolete

        #region ExecuteMarketOrder obsolete async
        /// <summary>
        /// Async Symbol market overloads. This one passes five nulls (label, stop loss, take
        /// profit, market range, comment), which binds to the long comment overload in a single
        /// step.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, long volume, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, null, null, null, null, null, callback);

        /// <summary>
        /// Double-volume twin; it jumps to the double comment overload with five nulls.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, double volume, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, null, null, null, null, null, callback);

        /// <summary>
        /// Long volume with a label; the other four optional values go on as null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, long volume, string label, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, null, null, null, null, callback);

        /// <summary>
        /// Double-volume overload with a label; the remaining optional values are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, double volume, string label, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, null, null, null, null, callback);

        /// <summary>
        /// Long volume with stop loss and take profit; market range and comment are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, long volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, null, null, callback);

        /// <summary>
        /// Double-volume overload with stop loss and take profit; market range and comment are
        /// null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, null, null, callback);

        /// <summary>
        /// Long volume with a market range; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, long volume, string label, double? stopLossPips,
                                                      double? takeProfitPips, double? marketRangePips, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, marketRangePips, null, callback);

        /// <summary>
        /// Double-volume overload with a market range; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, double? marketRangePips, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, stopLossPips, takeProfitPips, marketRangePips, null, callback);

        /// <summary>
        /// Casts the volume to double and passes stop loss, take profit and the market range
        /// through ToNullIfNaNOrInfinity. Whatever that helper returns for marketRangePips decides
        /// which branch the later HasValue test takes.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, long volume, string label, double? stopLossPips,
                                                      double? takeProfitPips, double? marketRangePips, string comment, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, (double)volume, label, stopLossPips.ToNullIfNaNOrInfinity(), takeProfitPips.ToNullIfNaNOrInfinity(), 
                marketRangePips.ToNullIfNaNOrInfinity(), comment, false, callback);

        /// <summary>
        /// Double-volume comment overload. It applies the same three ToNullIfNaNOrInfinity calls
        /// and sets hasTrailingStop to false.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, double? marketRangePips, string comment, Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, stopLossPips.ToNullIfNaNOrInfinity(), takeProfitPips.ToNullIfNaNOrInfinity(), 
                marketRangePips.ToNullIfNaNOrInfinity(), comment, false, callback);

        /// <summary>
        /// Applies ToNullIfNaNOrInfinity again and derives the trigger method with the one-argument
        /// helper. The helper is given the stopLossPips parameter as it arrived in this overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips,
                                                      double? takeProfitPips, double? marketRangePips, string comment, bool hasTrailingStop, 
                                                      Action<TradeResult> callback = null) =>
            ExecuteMarketOrderAsync(tradeType, symbol, volume, label, stopLossPips.ToNullIfNaNOrInfinity(), takeProfitPips.ToNullIfNaNOrInfinity(), 
                marketRangePips.ToNullIfNaNOrInfinity(), comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), callback);

        /// <summary>
        /// Async counterpart of the branching overload. It returns whichever TradeOperation the
        /// chosen path produces, and the callback goes to that path unchanged.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, Symbol symbol, double volume, string label, double? stopLossPips, 
                                                      double? takeProfitPips, double? marketRangePips, string comment, bool hasTrailingStop, 
                                                      StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null)
        {
            // Same side rule as the synchronous overload: Bid for a sell, Ask otherwise. The range
            // path then checks the range and base price before calling NewTrade.
            if (marketRangePips.HasValue)
                return ExecuteMarketRangeOrderAsync(tradeType, symbol.Code, volume, marketRangePips.Value,
                    tradeType == TradeType.Sell ? symbol.Bid : symbol.Ask, label, stopLossPips, takeProfitPips, comment, hasTrailingStop, 
                    stopLossTriggerMethod, callback);

            // Without a market range, the call falls back to the plain async market order on
            // symbol.Code.
            return ExecuteMarketOrderAsync(tradeType, symbol.Code, volume, label, stopLossPips, takeProfitPips, comment, hasTrailingStop, 
                stopLossTriggerMethod, callback);
        }
        #endregion ExecuteMarketOrder obsolete async

        #region ExecuteMarketRangeOrder

        /// <summary>
        /// Range orders take a market range in pips and a base price. This shortest overload passes
        /// a null label.
        /// </summary>
        public TradeResult ExecuteMarketRangeOrder(TradeType tradeType, string symbolName, double volume, 
                                                   double marketRangePips, double basePrice) =>
            ExecuteMarketRangeOrder(tradeType, symbolName, volume, marketRangePips, basePrice, null);

        /// <summary>
        /// Adds the label; stop loss and take profit go on as null.
        /// </summary>
        public TradeResult ExecuteMarketRangeOrder(TradeType tradeType, string symbolName, double volume,
                                                   double marketRangePips, double basePrice, string label) =>
            ExecuteMarketRangeOrder(tradeType, symbolName, volume, marketRangePips, basePrice, label, null, null);

        /// <summary>
        /// Adds stop loss and take profit and forwards a null comment.
        /// </summary>
        public TradeResult ExecuteMarketRangeOrder(TradeType tradeType, string symbolName, double volume,
                                                   double marketRangePips, double basePrice, string label, 
                                                   double? stopLossPips, double? takeProfitPips) =>
            ExecuteMarketRangeOrder(tradeType, symbolName, volume, marketRangePips, basePrice, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Adds the comment and fixes hasTrailingStop to false.
        /// </summary>
        public TradeResult ExecuteMarketRangeOrder(TradeType tradeType, string symbolName, double volume,
                                                   double marketRangePips, double basePrice, string label, 
                                                   double? stopLossPips, double? takeProfitPips, string comment) =>
            ExecuteMarketRangeOrder(tradeType, symbolName, volume, marketRangePips, basePrice, label, stopLossPips, takeProfitPips, comment, false);

        /// <summary>
        /// Derives the trigger method from stopLossPips alone with the one-argument helper.
        /// </summary>
        public TradeResult ExecuteMarketRangeOrder(TradeType tradeType, string symbolName, double volume,
                                                   double marketRangePips, double basePrice, string label, 
                                                   double? stopLossPips, double? takeProfitPips, string comment, bool hasTrailingStop) =>
            ExecuteMarketRangeOrder(tradeType, symbolName, volume, marketRangePips, basePrice, label, stopLossPips, takeProfitPips, comment, hasTrailingStop,
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips));

        /// <summary>
        /// Uses the same NewTrade.ExecuteMarketOrder as a plain market order, filling the range and
        /// base-price slots instead of leaving them null. This synchronous path passes
        /// marketRangePips and basePrice as given, with no RaiseErrorIfNaNOrInfinity call before
        /// NewTrade.
        /// </summary>
        public TradeResult ExecuteMarketRangeOrder(TradeType tradeType, string symbolName, double volume,
                                                   double marketRangePips, double basePrice, string label, 
                                                   double? stopLossPips, double? takeProfitPips, string comment, bool hasTrailingStop, 
                                                   StopTriggerMethod? stopLossTriggerMethod) =>
            NewTrade.ExecuteMarketOrder(tradeType, symbolName, volume, label, stopLossPips, takeProfitPips, marketRangePips, basePrice, comment, 
                hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips));

        
        #endregion ExecuteMarketRangeOrder

        #region ExecuteMarketRangeOrderAsync
        /// <summary>
        /// Shortest async range overload; it passes a null label and keeps the callback last.
        /// </summary>
        public TradeOperation ExecuteMarketRangeOrderAsync(TradeType tradeType, string symbolName, double volume, double marketRangePips, double basePrice, 
                                                            Action<TradeResult> callback = null) =>
            ExecuteMarketRangeOrderAsync(tradeType, symbolName, volume, marketRangePips, basePrice, null, callback);

        /// <summary>
        /// Adds the label; stop loss and take profit are null.
        /// </summary>
        public TradeOperation ExecuteMarketRangeOrderAsync(TradeType tradeType, string symbolName, double volume, 
                                                           double marketRangePips, double basePrice, string label, Action<TradeResult> callback = null) =>
            ExecuteMarketRangeOrderAsync(tradeType, symbolName, volume, marketRangePips, basePrice, label, null, null, callback);

        /// <summary>
        /// Adds stop loss and take profit; the comment is null.
        /// </summary>
        public TradeOperation ExecuteMarketRangeOrderAsync(TradeType tradeType, string symbolName, double volume, 
                                                           double marketRangePips, double basePrice, string label, double? stopLossPips, double? takeProfitPips,
                                                           Action<TradeResult> callback = null) =>
            ExecuteMarketRangeOrderAsync(tradeType, symbolName, volume, marketRangePips, basePrice, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Passes stop loss and take profit through ToNullIfNaNOrInfinity and sets hasTrailingStop
        /// to false.
        /// </summary>
        public TradeOperation ExecuteMarketRangeOrderAsync(TradeType tradeType, string symbolName, double volume, 
                                                           double marketRangePips, double basePrice, string label, double? stopLossPips, double? takeProfitPips,
                                                           string comment, Action<TradeResult> callback = null) =>
            ExecuteMarketRangeOrderAsync(tradeType, symbolName, volume, marketRangePips, basePrice, label, stopLossPips.ToNullIfNaNOrInfinity(), 
                takeProfitPips.ToNullIfNaNOrInfinity(), comment, false, callback);

        /// <summary>
        /// Derives the trigger method from the raw stopLossPips and applies ToNullIfNaNOrInfinity
        /// again to stop loss and take profit.
        /// </summary>
        public TradeOperation ExecuteMarketRangeOrderAsync(TradeType tradeType, string symbolName, double volume, 
                                                           double marketRangePips, double basePrice, string label, double? stopLossPips, double? takeProfitPips,
                                                           string comment, bool hasTrailingStop, 
                                                           Action<TradeResult> callback = null) =>
            ExecuteMarketRangeOrderAsync(tradeType, symbolName, volume, marketRangePips, basePrice, label, stopLossPips.ToNullIfNaNOrInfinity(), 
                takeProfitPips.ToNullIfNaNOrInfinity(), comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), callback);

        /// <summary>
        /// Terminal async range overload. It validates the range and the base price, then calls
        /// NewTrade.ExecuteMarketOrderAsync with both filled in.
        /// </summary>
        public TradeOperation ExecuteMarketRangeOrderAsync(TradeType tradeType, string symbolName, double volume,
                                                           double marketRangePips, double basePrice, string label, double? stopLossPips,
                                                           double? takeProfitPips, string comment, bool hasTrailingStop, 
                                                           StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null)
        {
            // Runs before NewTrade is touched. nameof supplies the parameter's name, so whatever
            // this check reports identifies the argument.
            marketRangePips.RaiseErrorIfNaNOrInfinity(nameof(marketRangePips));
            // Same check for basePrice. The range is checked first, so when both values are bad,
            // the range is the one reported if the check stops the call.
            basePrice.RaiseErrorIfNaNOrInfinity(nameof(basePrice));

            // Stop loss and take profit go through ToNullIfNaNOrInfinity, while the range and base
            // price are passed as the plain values just checked.
            return NewTrade.ExecuteMarketOrderAsync(tradeType, symbolName, volume, label, stopLossPips.ToNullIfNaNOrInfinity(), 
                takeProfitPips.ToNullIfNaNOrInfinity(), marketRangePips, basePrice, comment, hasTrailingStop, 
                DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), callback);
        }
        #endregion ExecuteMarketRangeOrderAsync

        #region CancelPendingOrder, ModifyPendingOrder

        /// <summary>
        /// Cancellation needs only the order object and goes straight to NewTrade. The result comes
        /// back as the synchronous TradeResult.
        /// </summary>
        public TradeResult CancelPendingOrder(PendingOrder pendingOrder) =>
            NewTrade.CancelPendingOrder(pendingOrder);

        /// <summary>
        /// Hidden overload that takes volume before targetPrice. It reorders the arguments and
        /// casts the long volume, then reads HasTrailingStop, StopLossTriggerMethod and
        /// StopOrderTriggerMethod from the order so that only the given fields change.
        /// </summary>
        [Obsolete]
        [HideFromIntellisence]
        [HideFromApiReference]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, long volume, double targetPrice,
                                              double? stopLossPips, double? takeProfitPips, DateTime? expirationTime) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, (double)volume, 
                               pendingOrder.HasTrailingStop, pendingOrder.StopLossTriggerMethod, pendingOrder.StopOrderTriggerMethod);

        /// <summary>
        /// Price-only modification. It reads stop loss, take profit, expiration and volume back
        /// from the order, and the later overloads add its trailing-stop flag, both trigger methods
        /// and stop-limit range the same way. ModifyPendingOrder(order, 1.2500) therefore resends
        /// every existing setting with only the target price changed.
        /// </summary>
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice) =>
            ModifyPendingOrder(pendingOrder, targetPrice, pendingOrder.StopLossPips, pendingOrder.TakeProfitPips, pendingOrder.ExpirationTime,
                pendingOrder.VolumeInUnits);

        /// <summary>
        /// Changes price, stop loss and take profit. Expiration and volume are read from the order.
        /// </summary>
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, double? stopLossPips, double? takeProfitPips) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, pendingOrder.ExpirationTime,
                pendingOrder.VolumeInUnits);

        /// <summary>
        /// Changes everything except volume, which is read from order.VolumeInUnits.
        /// </summary>
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, double? stopLossPips, double? takeProfitPips,
                                              DateTime? expirationTime) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, pendingOrder.VolumeInUnits);

        /// <summary>
        /// Casts the long volume to double and carries the order's HasTrailingStop into the
        /// trailing-stop overload.
        /// </summary>
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, double? stopLossPips, double? takeProfitPips,
                                              DateTime? expirationTime, long volume) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, (double)volume, pendingOrder.HasTrailingStop);

        /// <summary>
        /// Modifies the specified pending <paramref name="pendingOrder"/>
        /// </summary>
        /// <param name="pendingOrder"></param> 
        /// <param name="volume"></param> New volume to which the pending order will be modified.
        /// Values allowed : the symbol's minimum volume .. 
        /// <param name="targetPrice"></param> New price to which the pending will be modified
        /// <param name="stopLossPips"></param> The new SL of the pending order in pips.
        /// null means no SL or keep the existing value
        /// <param name="takeProfitPips"></param> The new TP of the pending order in pips.
        /// null means no TP or keep the existing value
        /// <param name="expirationTime"></param> The new expiration time of the pending order
        /// null means no expiration or keep the existing value
        /// <param name="volume"></param> New volume to which the position will be modified
        /// null means keep the existing value.
        /// <returns> The result of the request.</returns> 
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, 
                                              double? stopLossPips, double? takeProfitPips, 
                                              DateTime? expirationTime, double volume) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, 
                               pendingOrder.HasTrailingStop);

        /// <summary>
        /// Carries the order's existing StopLossTriggerMethod forward, so an omitted trigger method
        /// keeps the current one rather than passing null.
        /// </summary>
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, 
                                              double? stopLossPips, double? takeProfitPips, 
                                              DateTime? expirationTime, double volume, bool hasTrailingStop) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, hasTrailingStop,
                               pendingOrder.StopLossTriggerMethod);

        /// <summary>
        /// Modifies the specified pending <paramref name="pendingOrder"/>
        /// </summary>
        /// <param name="pendingOrder"></param> 
        /// <param name="volume"></param> New volume to which the pending order will be modified.
        /// Values allowed : the symbol's minimum volume .. 
        /// <param name="targetPrice"></param> New price to which the pending will be modified
        /// <param name="stopLossPips"></param> The new SL of the pending order in pips.
        /// null means no SL or keep the existing value
        /// <param name="takeProfitPips"></param> The new TP of the pending order in pips.
        /// null means no TP or keep the existing value
        /// <param name="expirationTime"></param> The new expiration time of the pending order
        /// null means no expiration or keep the existing value
        /// <param name="volume"></param> New volume to which the position will be modified
        /// null means keep the existing value.
        /// <param name="hasTrailingStop"></param>
        /// <param name="stopLossTriggerMethod"></param> Stop Loss will be triggered based on selected price
        /// null means keep the existing value.
        /// <returns> The result of the request.</returns> 
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, 
                                              double? stopLossPips, double? takeProfitPips, 
                                              DateTime? expirationTime, double volume, bool hasTrailingStop, 
                                              StopTriggerMethod? stopLossTriggerMethod) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, hasTrailingStop, 
                stopLossTriggerMethod, pendingOrder.StopOrderTriggerMethod);

        /// <summary>
        /// Modifies the specified pending <paramref name="pendingOrder"/>
        /// </summary>
        /// <param name="pendingOrder"></param> 
        /// <param name="volume"></param> New volume to which the pending order will be modified.
        /// Values allowed : the symbol's minimum volume .. 
        /// <param name="targetPrice"></param> New price to which the pending will be modified
        /// <param name="stopLossPips"></param> The new SL of the pending order in pips.
        /// null means no SL or keep the existing value
        /// <param name="takeProfitPips"></param> The new TP of the pending order in pips.
        /// null means no TP or keep the existing value
        /// <param name="expirationTime"></param> The new expiration time of the pending order
        /// null means no expiration or keep the existing value
        /// <param name="volume"></param> New volume to which the position will be modified
        /// null means keep the existing value.
        /// <param name="hasTrailingStop"></param>
        /// <param name="stopLossTriggerMethod"></param> Stop Loss will be triggered based on selected price
        /// null means keep the existing value.
        /// <param name="stopOrderTriggerMethod"></param> The new trigger way of the pending order.
        /// null means keep the existing value.
        /// <returns> The result of the request.</returns> 
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, 
                                              double? stopLossPips, double? takeProfitPips, 
                                              DateTime? expirationTime, double volume, bool hasTrailingStop, 
                                              StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod) =>
            ModifyPendingOrder(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, hasTrailingStop, 
                stopLossTriggerMethod, stopOrderTriggerMethod, pendingOrder.StopLimitRangePips);

        /// <summary>
        /// Modifies the specified pending <paramref name="pendingOrder"/>
        /// </summary>
        /// <param name="pendingOrder"></param> 
        /// <param name="volume"></param> New volume to which the pending order will be modified.
        /// Values allowed : the symbol's minimum volume .. 
        /// <param name="targetPrice"></param> New price to which the pending will be modified
        /// <param name="stopLossPips"></param> The new SL of the pending order in pips.
        /// null means no SL or keep the existing value
        /// <param name="takeProfitPips"></param> The new TP of the pending order in pips.
        /// null means no TP or keep the existing value
        /// <param name="expirationTime"></param> The new expiration time of the pending order
        /// null means no expiration or keep the existing value
        /// <param name="volume"></param> New volume to which the position will be modified
        /// null means keep the existing value.
        /// <param name="hasTrailingStop"></param>
        /// <param name="stopLossTriggerMethod"></param> Stop Loss will be triggered based on selected price
        /// null means keep the existing value.
        /// <param name="stopOrderTriggerMethod"></param> The new trigger way of the pending order.
        /// null means keep the existing value.
        /// <param name="stopLimitRangePips"></param> The range for Stop Limit Orders.
        /// null means keep the existing value.
        /// <returns> The result of the request.</returns> 
        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double targetPrice, 
                                              double? stopLossPips, double? takeProfitPips, 
                                              DateTime? expirationTime, double volume, bool hasTrailingStop, 
                                              StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod, 
                                              double? stopLimitRangePips)
        {
            // Resolves the stop-loss trigger method from the given value and the new stopLossPips.
            // The three resolutions below are independent of one another and each overwrites its
            // own parameter.
            stopLossTriggerMethod = DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips);
            // The stop-order trigger method depends on the order's type as well as the passed
            // value, so DefaultValueHelper receives pendingOrder.OrderType.
            stopOrderTriggerMethod = DefaultValueHelper.ResolveStopOrderTriggerMethod(pendingOrder.OrderType, stopOrderTriggerMethod);
            // The stop-limit range is resolved against the whole pending order. A value of null
            // may therefore be turned into something else before NewTrade sees it.
            stopLimitRangePips = DefaultValueHelper.ResolveStopLimitRangePips(pendingOrder, stopLimitRangePips);
            // NewTrade expects volume before targetPrice and the stop-limit range before
            // hasTrailingStop, unlike the robot's own parameter order. Swapping these positional
            // arguments would send a price as a volume.
            return NewTrade.ModifyPendingOrder(pendingOrder, volume, targetPrice, stopLossPips, takeProfitPips, expirationTime,
                                               stopLimitRangePips, hasTrailingStop, stopLossTriggerMethod, stopOrderTriggerMethod);
        }
        #endregion CancelPendingOrder, ModifyPendingOrder

        #region CancelPendingOrderAsync, ModifyPendingOrderAsync
        /// <summary>
        /// Async cancellation: the callback goes to NewTrade unchanged and the TradeOperation is
        /// returned.
        /// </summary>
        public TradeOperation CancelPendingOrderAsync(PendingOrder pendingOrder, Action<TradeResult> callback = null) =>
            NewTrade.CancelPendingOrderAsync(pendingOrder, callback);

        /// <summary>
        /// Async price-only modification. Stop loss, take profit, expiration and volume are read
        /// from the order, then the chain adds the remaining stored settings.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice, Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, pendingOrder.StopLossPips, pendingOrder.TakeProfitPips, pendingOrder.ExpirationTime,
                pendingOrder.VolumeInUnits, callback);

        /// <summary>
        /// Keeps the order's expiration and volume while changing price, stop loss and take profit.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice, double? stopLossPips, double? takeProfitPips,
                                                      Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, pendingOrder.ExpirationTime,
                pendingOrder.VolumeInUnits, callback);

        /// <summary>
        /// Keeps only the order's volume. The overload chosen next depends on the type of
        /// VolumeInUnits.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice, double? stopLossPips, double? takeProfitPips,
                                                      DateTime? expirationTime, Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, pendingOrder.VolumeInUnits, callback);

        #region ModifyPendingOrderAsync obsolete
        /// <summary>
        /// Hidden overload that takes volume before targetPrice. It reorders the arguments, casts
        /// the volume and carries the order's HasTrailingStop.
        /// </summary>
        [Obsolete]
        [HideFromIntellisence]
        [HideFromApiReference]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, long volume, double targetPrice, double? stopLossPips, 
                                                      double? takeProfitPips, DateTime? expirationTime, Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, (double)volume, 
                                    pendingOrder.HasTrailingStop, callback);
        /// <summary>
        /// Long-volume async overload. The cast sends it to the double overload that takes
        /// hasTrailingStop, using the order's current flag.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice, 
                                                      double? stopLossPips, double? takeProfitPips,
                                                      DateTime? expirationTime, long volume, Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, (double)volume, pendingOrder.HasTrailingStop, 
                                    callback);

        /// <summary>
        /// Adds the order's HasTrailingStop and forwards to the trailing-stop overload.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice, 
                                                      double? stopLossPips, double? takeProfitPips,
                                                      DateTime? expirationTime, double volume, Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, pendingOrder.HasTrailingStop, 
                                    callback);

        /// <summary>
        /// Reads StopLimitRangePips from the order and forwards to the terminal async overload. The
        /// async chain runs trailing stop, then stop-loss trigger, then stop-order trigger, then
        /// this range step, in the opposite order to their placement here.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice,
                                                      double? stopLossPips, double? takeProfitPips, DateTime? expirationTime,
                                                      double volume, bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod,
                                                      StopTriggerMethod? stopOrderTriggerMethod, Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, hasTrailingStop,
                stopLossTriggerMethod, stopOrderTriggerMethod, pendingOrder.StopLimitRangePips, callback);

        /// <summary>
        /// Reads the order's StopOrderTriggerMethod and forwards to the overload that adds the
        /// stop-limit range.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice, 
                                                      double? stopLossPips, double? takeProfitPips, DateTime? expirationTime, 
                                                      double volume, bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod,
                                                      Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, hasTrailingStop, 
                stopLossTriggerMethod, pendingOrder.StopOrderTriggerMethod, callback);

        /// <summary>
        /// Reads the order's StopLossTriggerMethod, so leaving it out keeps the existing trigger
        /// method.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice, 
                                                      double? stopLossPips, double? takeProfitPips, DateTime? expirationTime, 
                                                      double volume, bool hasTrailingStop, Action<TradeResult> callback = null) =>
            ModifyPendingOrderAsync(pendingOrder, targetPrice, stopLossPips, takeProfitPips, expirationTime, volume, hasTrailingStop, pendingOrder.StopLossTriggerMethod, 
                                    callback);

        /// <summary>
        /// Terminal async modification. It performs the same three resolutions as the synchronous
        /// overload, then calls NewTrade with the callback last.
        /// </summary>
        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double targetPrice,
                                                      double? stopLossPips, double? takeProfitPips, DateTime? expirationTime, double volume,
                                                      bool hasTrailingStop,
                                                      StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod, 
                                                      double? stopLimitRangePips, Action<TradeResult> callback = null)
        {
            // Resolves the stop-loss trigger method from the given value and the new stopLossPips,
            // exactly as the synchronous path does.
            stopLossTriggerMethod = DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips);
            // Uses the order's type together with the passed value to settle the stop-order
            // trigger method.
            stopOrderTriggerMethod = DefaultValueHelper.ResolveStopOrderTriggerMethod(pendingOrder.OrderType, stopOrderTriggerMethod);
            // Resolves the stop-limit range from the order and the passed value.
            stopLimitRangePips = DefaultValueHelper.ResolveStopLimitRangePips(pendingOrder, stopLimitRangePips);
            // Same positional order as the synchronous NewTrade call, with volume before
            // targetPrice and the callback appended.
            return NewTrade.ModifyPendingOrderAsync(pendingOrder, volume, targetPrice, stopLossPips, takeProfitPips, expirationTime,
                                                    stopLimitRangePips, hasTrailingStop, stopLossTriggerMethod, stopOrderTriggerMethod, callback);
        }
        #endregion ModifyPendingOrderAsync obsolete
        #endregion CancelPendingOrderAsync, ModifyPendingOrderAsync

        #region ReversePosition, ModifyPosition, ClosePosition
        /// <summary>
        /// Reverses the position with its full current volume. A Buy of 10000 units becomes a
        /// request for Sell with 10000.
        /// </summary>
        public TradeResult ReversePosition(Position position) =>
            ReversePosition(position, position.VolumeInUnits);

        /// <summary>
        /// Modifies the specified <paramref name="position"/> to a new volume.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="volume"></param> New volume to which the position will be modified.
        /// Values allowed : the symbol's minimum volume .. 
        /// <returns> The result of the request.</returns>
        public TradeResult ModifyPosition(Position position, double volume) =>
            NewTrade.ModifyPosition(position, position.TradeType, volume);

        /// <summary>
        /// Reverses the specified <paramref name="position"/>. 
        /// Liquidates the existing position and opens a new position of the same volume on the opposite <see cref="TradeType"/>.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="volume"></param> The volume of the new reversed position.
        /// Values allowed : the symbol's minimum volume .. 
        /// <returns> The result of the request.</returns>
        public TradeResult ReversePosition(Position position, double volume)
        {
            // Anything that is not Buy is treated as Sell and flipped to Buy. A Sell becomes Buy,
            // and a Buy becomes Sell.
            var type = position.TradeType == TradeType.Buy ? TradeType.Sell : TradeType.Buy;

            // Reversal uses the same NewTrade.ModifyPosition as a volume change. Only the trade
            // type argument differs: here it is the opposite side, while ModifyPosition(position,
            // volume) passes the position's own side.
            return  NewTrade.ModifyPosition(position, type, volume);
        }

        /// <summary>
        /// Changes stop loss and take profit while keeping the position's HasTrailingStop. The next
        /// overload also keeps its StopLossTriggerMethod.
        /// </summary>
        public TradeResult ModifyPosition(Position position, double? stopLoss, double? takeProfit) =>
            ModifyPosition(position, stopLoss, takeProfit, position.HasTrailingStop);
        

        /// <summary>
        /// Modifies the SL, TP or HasTralingStop of the specified <paramref name="position"/>.
        /// </summary>
        /// <param name="position"></param> The position to be modified
        /// <param name="stopLoss"></param> The new SL of the position in pips. If not specified or is null
        /// the position SL will be reset
        /// <param name="takeProfit"></param>The new TP of the position in pips.If not specified or is null
        /// the position TP will be reset
        /// <param name="hasTrailingStop"></param> The new value of HasTrailingStop of the position.
        public TradeResult ModifyPosition(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop) =>
            ModifyPosition(position, stopLoss, takeProfit, hasTrailingStop, position.StopLossTriggerMethod);


        /// <summary>
        /// Terminal position-protection overload. It resolves the trigger method and sends stop
        /// loss, take profit and the flag to NewTrade.
        /// </summary>
        public TradeResult ModifyPosition(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop, 
                                          StopTriggerMethod? stopLossTriggerMethod)
        {
            // Resolution uses the new stopLoss value, so the method sent to NewTrade reflects the
            // stop loss being set, not the old one.
            stopLossTriggerMethod = DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLoss);
            // Overwrites the trigger-method parameter before this call, so NewTrade receives the
            // resolved value rather than the raw argument.
            return NewTrade.ModifyPosition(position, stopLoss, takeProfit, hasTrailingStop, stopLossTriggerMethod);
        }

        /// <summary>
        /// Closes the specified <paramref name="position"/>
        /// Performs a fully close of the position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns> The result of the request.</returns>
        public TradeResult ClosePosition(Position position) =>
            ClosePosition(position, position.VolumeInUnits);

        /// <summary>
        /// Closes the specified <paramref name="position"/>
        /// </summary>
        /// <param name="position"></param>
        /// <param name="volume"></param> The volume to be closed.
        /// If <paramref name="volume"/> is identical or bigger than the current volume of the position a full close of the position will be made.
        /// If not performs a partial close of the position.
        /// Values allowed : the symbol's minimum volume .. 
        /// <returns> The result of the request.</returns>
        public TradeResult ClosePosition(Position position, long volume) =>
            ClosePosition(position, (double)volume);

        /// <summary>
        /// Closes the specified <paramref name="position"/>
        /// </summary>
        /// <param name="position"></param>
        /// <param name="volume"></param> The volume to be closed.
        /// If <paramref name="volume"/> is identical or bigger than the current volume of the position a full close of the position will be made.
        /// If not performs a partial close of the position.
        /// Values allowed : the symbol's minimum volume .. 
        /// <returns> The result of the request.</returns>
        public TradeResult ClosePosition(Position position, double volume) =>
            NewTrade.ClosePosition(position, volume);
        #endregion ReversePosition, ModifyPosition, ClosePosition

        #region ClosePositionAsync, ReversePositionAsync, ModifyPositionAsync
        /// <summary>
        /// Async full close: it reads the position's VolumeInUnits and forwards with the callback.
        /// </summary>
        public TradeOperation ClosePositionAsync(Position position, Action<TradeResult> callback = null) =>
            ClosePositionAsync(position, position.VolumeInUnits, callback);

        /// <summary>
        /// Casts a long volume to double so it reaches the terminal async close overload.
        /// </summary>
        public TradeOperation ClosePositionAsync(Position position, long volume, Action<TradeResult> callback = null) =>
            ClosePositionAsync(position, (double)volume, callback);

        /// <summary>
        /// The volume goes to NewTrade as given. Any full-or-partial decision happens there.
        /// </summary>
        public TradeOperation ClosePositionAsync(Position position, double volume, Action<TradeResult> callback = null) =>
            NewTrade.ClosePositionAsync(position, volume, callback);

        /// <summary>
        /// Async reversal with the position's full volume.
        /// </summary>
        public TradeOperation ReversePositionAsync(Position position, Action<TradeResult> callback = null) =>
            ReversePositionAsync(position, position.VolumeInUnits, callback);

        /// <summary>
        /// Keeps the position's own trade type, so only the volume changes. A call such as
        /// ModifyPositionAsync(pos, 20.0, null) binds here as a volume change, because the plain
        /// double is a better match than double?.
        /// </summary>
        public TradeOperation ModifyPositionAsync(Position position, double volume, Action<TradeResult> callback = null) =>
            NewTrade.ModifyPositionAsync(position, position.TradeType, volume, callback);

        /// <summary>
        /// Async reversal with a chosen volume. It uses the same NewTrade method as
        /// ModifyPositionAsync and differs only in the flipped trade type.
        /// </summary>
        public TradeOperation ReversePositionAsync(Position position, double volume, Action<TradeResult> callback = null)
        {
            // Same side flip as the synchronous reversal: Buy becomes Sell and every other value
            // becomes Buy.
            var type = position.TradeType == TradeType.Buy ? TradeType.Sell : TradeType.Buy;
            // Passes the flipped type, the requested volume and the callback to NewTrade.
            return NewTrade.ModifyPositionAsync(position, type, volume, callback);
        }

        /// <summary>
        /// Changes stop loss and take profit asynchronously, keeping the position's
        /// HasTrailingStop.
        /// </summary>
        public TradeOperation ModifyPositionAsync(Position position, double? stopLoss, double? takeProfit, Action<TradeResult> callback = null) =>
            ModifyPositionAsync(position, stopLoss, takeProfit, position.HasTrailingStop, callback);

        /// <summary>
        /// Keeps the position's StopLossTriggerMethod and forwards to the terminal async overload.
        /// </summary>
        public TradeOperation ModifyPositionAsync(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop, 
                                                  Action<TradeResult> callback = null) =>
            ModifyPositionAsync(position, stopLoss, takeProfit, hasTrailingStop, position.StopLossTriggerMethod, callback);

        /// <summary>
        /// Terminal async position-protection overload, mirroring the synchronous overload.
        /// </summary>
        public TradeOperation ModifyPositionAsync(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop,
                                                  StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null)
        {
            // Resolves the trigger method from the given value and the new stopLoss before
            // NewTrade is called.
            stopLossTriggerMethod = DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLoss);
            // The callback is the last argument and is passed through unchanged.
            return NewTrade.ModifyPositionAsync(position, stopLoss, takeProfit, hasTrailingStop, stopLossTriggerMethod, callback);
        }
        #endregion ClosePositionAsync, ReversePositionAsync, ModifyPositionAsync

        #region PlaceStopLimitOrder
        /// <summary>
        /// Stop-limit orders take a stopLimitRangePips on top of the price. This shortest overload
        /// passes a null label.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                               double stopLimitRangePips) =>
            PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, null);

        /// <summary>
        /// Adds the label; stop loss and take profit go on as null.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label) =>
            PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, null, null);

        /// <summary>
        /// Adds stop loss and take profit; expiration is null.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips) =>
            PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Adds the expiration; the comment is null.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                               DateTime? expiration) =>
            PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// Adds the comment and fixes hasTrailingStop to false.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                               DateTime? expiration, string comment) =>
            PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, comment, false);

        /// <summary>
        /// Unlike the limit chain, three stop-limit overloads call NewTrade directly. This one
        /// derives the stop-loss trigger method from stopLossPips alone and sends null for the
        /// stop-order trigger method.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                           double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                           DateTime? expiration, string comment, bool hasTrailingStop) =>
            NewTrade.PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                expiration, comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), null);

        /// <summary>
        /// Uses the two-argument helper for the stop-loss trigger and still sends null as the
        /// stop-order trigger method.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                               DateTime? expiration, string comment, bool hasTrailingStop, 
                                               StopTriggerMethod? stopLossTriggerMethod) =>
            NewTrade.PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                expiration, comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), null);

        /// <summary>
        /// The only synchronous stop-limit overload that passes a stop-order trigger method. The
        /// parameter is not nullable, so a value is always supplied on this path.
        /// </summary>
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, 
                                               double? takeProfitPips, DateTime? expiration, string comment, bool hasTrailingStop, 
                                               StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod stopOrderTriggerMethod) =>
            NewTrade.PlaceStopLimitOrder(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                expiration, comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips),
                stopOrderTriggerMethod);
        #endregion PlaceStopLimitOrder

        #region PlaceStopLimitOrderAsync
        /// <summary>
        /// Async stop-limit chain; this shortest overload passes a null label and keeps the
        /// callback last.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                                       double stopLimitRangePips, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, null, callback);

        /// <summary>
        /// Adds the label; stop loss and take profit are null.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                                       double stopLimitRangePips, string label, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, null, null, callback);

        /// <summary>
        /// Adds stop loss and take profit; expiration is null.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
                                                       Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Adds the expiration; the comment is null.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
                                                       DateTime? expiration, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Adds the comment and sets hasTrailingStop to false.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
                                                       DateTime? expiration, string comment, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                expiration, comment, false, callback);

        /// <summary>
        /// Calls NewTrade directly, with the stop-loss trigger derived from stopLossPips alone and
        /// null as the stop-order trigger method.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
                                                       DateTime? expiration, string comment, bool hasTrailingStop, 
                                                       Action<TradeResult> callback = null) =>
            NewTrade.PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                expiration, comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), null, callback);

        /// <summary>
        /// Resolves the stop-loss trigger with both inputs and still sends null as the stop-order
        /// trigger method.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice,
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
                                                       DateTime? expiration, string comment, bool hasTrailingStop, 
                                                       StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null) =>
            NewTrade.PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                expiration, comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), null, callback);

        /// <summary>
        /// Passes a non-nullable stop-order trigger method together with the callback.
        /// </summary>
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                                       DateTime? expiration, string comment, bool hasTrailingStop, 
                                                       StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod stopOrderTriggerMethod, 
                                                       Action<TradeResult> callback = null) =>
            NewTrade.PlaceStopLimitOrderAsync(tradeType, symbolName, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                expiration, comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), 
                stopOrderTriggerMethod, callback);
        #endregion PlaceStopLimitOrderAsync

        #region PlaceStopLimitOrder obsolete
        /// <summary>
        /// Symbol-based stop-limit overloads take only double volumes. Each step fills one default,
        /// and the trailing-stop and trigger overloads cross over to the string chain with
        /// symbol.Code.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                               double stopLimitRangePips) =>
            PlaceStopLimitOrder(tradeType, symbol, volume, targetPrice, stopLimitRangePips, null);

        /// <summary>
        /// Adds the label; stop loss and take profit are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice,
                                              double stopLimitRangePips, string label) =>
            PlaceStopLimitOrder(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, null, null);

        /// <summary>
        /// Adds stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips) =>
            PlaceStopLimitOrder(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Adds the expiration; the comment is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                               DateTime? expiration) =>
            PlaceStopLimitOrder(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// Adds the comment and sets hasTrailingStop to false.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
                                               DateTime? expiration, string comment) =>
            PlaceStopLimitOrder(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, comment, false);

        /// <summary>
        /// Switches to the string-based overload with symbol.Code. That overload derives the
        /// stop-loss trigger from stopLossPips alone.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                          double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                          DateTime? expiration, string comment, bool hasTrailingStop) =>
            PlaceStopLimitOrder(tradeType, symbol.Code, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, 
                                comment, hasTrailingStop);
        
        /// <summary>
        /// Passes the given stop-loss trigger method to the string-based overload, which resolves
        /// it with the two-argument helper.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, 
                                               double? takeProfitPips, 
                                               DateTime? expiration, string comment, 
                                               bool hasTrailingStop, 
                                               StopTriggerMethod? stopLossTriggerMethod) =>
            PlaceStopLimitOrder(tradeType, symbol.Code, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration,
                                comment, hasTrailingStop, stopLossTriggerMethod);
        
        /// <summary>
        /// Forwards a caller-chosen stop-order trigger method, the only Symbol-based path in this
        /// group that sets it.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopLimitOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, 
                                               double? takeProfitPips, DateTime? expiration, string comment, 
                                               bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod, 
                                               StopTriggerMethod stopOrderTriggerMethod) =>
            PlaceStopLimitOrder(tradeType, symbol.Code, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration,
                                comment, hasTrailingStop, stopLossTriggerMethod, stopOrderTriggerMethod);
        #endregion PlaceStopLimitOrder obsolete

        #region PlaceStopLimitOrderAsync obsolete
        /// <summary>
        /// Async Symbol-based stop-limit chain, with the callback carried as the last argument and
        /// a null label here.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                                       double stopLimitRangePips, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol, volume, targetPrice, stopLimitRangePips, null, callback);

        /// <summary>
        /// Adds the label; stop loss and take profit go on as null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                             double stopLimitRangePips, string label, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, null, null, callback);

        /// <summary>
        /// Adds stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                               double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                               Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Adds the expiration; the comment is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                             double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                             DateTime? expiration, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Adds the comment and sets hasTrailingStop to false.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                             double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
                                             DateTime? expiration, string comment, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, comment, false, callback);

        /// <summary>
        /// Crosses to the string-based async overload through symbol.Code, which also sends a null
        /// stop-order trigger method.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                                       double stopLimitRangePips, string label, double? stopLossPips, 
                                                       double? takeProfitPips, DateTime? expiration, string comment, bool hasTrailingStop, 
                                                       Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol.Code, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, expiration, 
                                     comment, hasTrailingStop, callback);

        /// <summary>
        /// Passes the stop-loss trigger method on for resolution in the string-based overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                                       DateTime? expiration, string comment, bool hasTrailingStop, 
                                                       StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol.Code, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                                     expiration, comment, hasTrailingStop, stopLossTriggerMethod, callback);

        /// <summary>
        /// Forwards the caller's stop-order trigger method and the callback to the string-based
        /// async overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                                       double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips, 
                                                       DateTime? expiration, string comment, bool hasTrailingStop, 
                                                       StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod stopOrderTriggerMethod, 
                                                       Action<TradeResult> callback = null) =>
            PlaceStopLimitOrderAsync(tradeType, symbol.Code, volume, targetPrice, stopLimitRangePips, label, stopLossPips, takeProfitPips, 
                                     expiration, comment, hasTrailingStop, stopLossTriggerMethod, stopOrderTriggerMethod, callback);
        #endregion PlaceStopLimitOrderAsync obsolete

        #region PlaceStopOrder
        /// <summary>
        /// Stop orders follow the same shape as stop-limit orders, minus the range. This shortest
        /// overload passes a null label.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice) =>
            PlaceStopOrder(tradeType, symbolName, volume, targetPrice, null);

        /// <summary>
        /// Adds the label; stop loss and take profit are null.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label) =>
            PlaceStopOrder(tradeType, symbolName, volume, targetPrice, label, null, null);

        /// <summary>
        /// Adds stop loss and take profit; expiration is null.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips) =>
            PlaceStopOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Adds the expiration; the comment is null.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration) =>
            PlaceStopOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// Adds the comment and fixes hasTrailingStop to false.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment) =>
            PlaceStopOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false);

        /// <summary>
        /// Calls NewTrade directly, with the stop-loss trigger derived from stopLossPips alone and
        /// null as the stop-order trigger method.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                 bool hasTrailingStop) =>
            NewTrade.PlaceStopOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, 
                hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), null);

        /// <summary>
        /// Resolves the stop-loss trigger with both inputs and keeps a null stop-order trigger
        /// method.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                 bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod) =>
            NewTrade.PlaceStopOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, 
                hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), null);

        /// <summary>
        /// The only synchronous stop-order overload that passes a caller-chosen stop-order trigger
        /// method.
        /// </summary>
        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, 
                                                 DateTime? expiration, string comment, bool hasTrailingStop, 
                                                 StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod stopOrderTriggerMethod) =>
            NewTrade.PlaceStopOrder(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, 
                hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), stopOrderTriggerMethod);
        #endregion PlaceStopOrder

        #region PlaceStopOrderAsync
        /// <summary>
        /// Async stop-order chain. This overload passes four nulls at once, which binds directly to
        /// the expiration overload.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, null, null, null, null, callback);

        /// <summary>
        /// Adds the label and skips to the expiration overload with null stop loss, take profit and
        /// expiration.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, label, null, null, null, callback);

        /// <summary>
        /// Adds stop loss and take profit; expiration is null.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Adds the expiration; the comment is null.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Adds the comment and sets hasTrailingStop to false.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                              double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                              string comment, Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false, callback);

        /// <summary>
        /// Calls NewTrade directly, with the stop-loss trigger derived from stopLossPips alone and
        /// a null stop-order trigger method.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                              double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                              string comment, bool hasTrailingStop, 
                                              Action<TradeResult> callback = null) =>
            NewTrade.PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, 
                comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossPips), null, callback);

        /// <summary>
        /// Resolves the stop-loss trigger with both inputs; the stop-order trigger method stays
        /// null.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, 
                                                  DateTime? expiration, string comment, bool hasTrailingStop, 
                                                  StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null) =>
            NewTrade.PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, 
                comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), null, callback);

        /// <summary>
        /// Passes the given stop-order trigger method and the callback to NewTrade.
        /// </summary>
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, 
                                                  DateTime? expiration, string comment, bool hasTrailingStop, 
                                                  StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod stopOrderTriggerMethod, 
                                                  Action<TradeResult> callback = null) =>
            NewTrade.PlaceStopOrderAsync(tradeType, symbolName, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, 
                comment, hasTrailingStop, DefaultValueHelper.ResolveStopLossTriggerMethod(stopLossTriggerMethod, stopLossPips), stopOrderTriggerMethod, 
                callback);
        #endregion PlaceStopOrderAsync

        #region PlaceStopOrder obsolete
        /// <summary>
        /// Symbol-based stop orders again come in long and double pairs. This one passes a null
        /// label along the long path.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, null);

        /// <summary>
        /// Double-volume twin with a null label.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, null);

        /// <summary>
        /// Long volume with a label; stop loss and take profit are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, label, null, null);

        /// <summary>
        /// Double-volume overload with a label; stop loss and take profit are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, label, null, null);

        /// <summary>
        /// Long volume with stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Double-volume overload with stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, null);

        /// <summary>
        /// Long volume with expiration; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// Double-volume overload with expiration; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null);

        /// <summary>
        /// The cast joins the long path to the double path. Without it, a long argument with these
        /// nine parameters would bind back to this overload and recurse.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment) =>
            PlaceStopOrder(tradeType, symbol, (double)volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment);

        /// <summary>
        /// Sets hasTrailingStop to false.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment) =>
            PlaceStopOrder(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false);

        /// <summary>
        /// Crosses to the string-based overload with symbol.Code. That overload derives the
        /// stop-loss trigger from stopLossPips and sends no stop-order trigger method.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                 bool hasTrailingStop) =>
            PlaceStopOrder(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop);

        /// <summary>
        /// Forwards the given stop-loss trigger method to the string-based overload for resolution.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                 bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod) =>
            PlaceStopOrder(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop, 
                           stopLossTriggerMethod);

        /// <summary>
        /// Forwards both trigger methods, making this the only Symbol-based synchronous stop-order
        /// path that sets the stop-order trigger.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeResult PlaceStopOrder(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                 double? stopLossPips, double? takeProfitPips,
                                                 DateTime? expiration, string comment, bool hasTrailingStop, 
                                                 StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod stopOrderTriggerMethod) =>
            PlaceStopOrder(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, hasTrailingStop,
                           stopLossTriggerMethod, stopOrderTriggerMethod);
        #endregion PlaceStopOrder obsolete

        #region PlaceStopOrderAsync obsolete
        /// <summary>
        /// Async Symbol-based stop orders. This overload passes four nulls, which binds directly to
        /// the long expiration overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, null, null, null, null, callback);

        /// <summary>
        /// Double-volume twin; it goes straight to the double expiration overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, null, null, null, null, callback);

        /// <summary>
        /// Long volume with a label; stop loss, take profit and expiration are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, label, null, null, null, callback);

        /// <summary>
        /// Double-volume overload with a label; the three remaining values are null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, label, null, null, null, callback);

        /// <summary>
        /// Long volume with stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Double-volume overload with stop loss and take profit; expiration is null.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, null, callback);

        /// <summary>
        /// Long volume with expiration; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Double-volume overload with expiration; forwards a null comment.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, null, callback);

        /// <summary>
        /// Casts the volume to double and sets hasTrailingStop to false in the same call, joining
        /// the double chain at its trailing-stop overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, long volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, (double)volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false, 
                                callback);

        /// <summary>
        /// Double-volume comment overload; it sets hasTrailingStop to false and keeps the callback
        /// last.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, false, callback);

        /// <summary>
        /// Crosses to the string-based async overload with symbol.Code. That overload derives the
        /// stop-loss trigger and sends a null stop-order trigger method.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                  bool hasTrailingStop, Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, 
                                hasTrailingStop, callback);

        /// <summary>
        /// Passes the given stop-loss trigger method on to the string-based async overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                  bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod, 
                                                  Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, 
                                hasTrailingStop, stopLossTriggerMethod, callback);

        /// <summary>
        /// Forwards both trigger methods and the callback, ending the Symbol-based async stop-order
        /// chain at the string-based terminal overload.
        /// </summary>
        [Obsolete("Parameter 'Symbol symbol' was replaced with 'string symbolName'. More details here https://platform.example/forum/whats-new/#ToBeReplace")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, Symbol symbol, double volume, double targetPrice, string label, 
                                                  double? stopLossPips, double? takeProfitPips, DateTime? expiration, string comment, 
                                                  bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod, 
                                                  StopTriggerMethod stopOrderTriggerMethod, Action<TradeResult> callback = null) =>
            PlaceStopOrderAsync(tradeType, symbol.Code, volume, targetPrice, label, stopLossPips, takeProfitPips, expiration, comment, 
                                hasTrailingStop, stopLossTriggerMethod, stopOrderTriggerMethod, callback);
        #endregion PlaceStopOrderAsync obsolete
    }
}
