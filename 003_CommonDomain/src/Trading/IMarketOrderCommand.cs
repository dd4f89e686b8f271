using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
    /// <summary>
    /// A command that opens (or adds to) a position at the market price.
    /// </summary>
    public interface IMarketOrderCommand : IMarketCommand
    {
    }
}
