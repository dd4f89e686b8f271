/*
 * Trading interval given as a start second and an end second, both integers.
 */
namespace Common.Domain.Symbols
{
    public interface ISymbolTradingInterval
    {
        int StartSecond { get; }
        int EndSecond { get; }
    }
}
