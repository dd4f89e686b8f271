namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// Status while the symbol's state cannot be known, for example while disconnected, so no
    /// order is allowed.
    /// </summary>
    public class UnknownSymbolStatus : EmptySymbolStatusBase
    {
        public UnknownSymbolStatus()
        {
            SymbolState = Symbols.SymbolState.Unknown;
        }
    }
}
