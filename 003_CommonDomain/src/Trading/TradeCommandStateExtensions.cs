using System;

namespace Common.Domain.Trading
{
    /// <summary>
    /// A full or partial fill counts as success, an error or a rejection as failure. A command
    /// still in progress has no outcome yet, so asking throws.
    /// </summary>
    public static class TradeCommandStateExtensions
    {
        public static bool IsSuccess(this TradeCommandState tradeCommandState)
        {
            switch (tradeCommandState)
            {
                case TradeCommandState.Complete:
                case TradeCommandState.PartialFill:
                    return true;
                case TradeCommandState.Error:
                case TradeCommandState.Rejected:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException("unknown TradeCommandState: " + tradeCommandState);
            }
        }
    }
}
