using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a symbol has a tick</summary>
    public class SymbolTickEventArgs
    {
        /// <summary>
        /// Prices arrive as separate values, so Bid and Ask keep the values captured at the tick
        /// even if Symbol is read later.
        /// </summary>
        internal SymbolTickEventArgs(string symbolName, double bid, double ask, Symbol symbol)
        {
            SymbolName = symbolName;
            Bid = bid;
            Ask = ask;
            Symbol = symbol;
        }

        /// <summary>
        /// The name of the symbol
        /// </summary>
        public string SymbolName { get; }

        /// <summary>
        /// Current Bid price of the symbol
        /// </summary>
        public double Bid { get; }

        /// <summary>
        /// Current Ask price of the symbol
        /// </summary>
        public double Ask { get; }

        /// <summary>
        /// Current Symbol object
        /// </summary>
        public dorlaTor.API.Internals.Symbol Symbol { get; }
    }
}
