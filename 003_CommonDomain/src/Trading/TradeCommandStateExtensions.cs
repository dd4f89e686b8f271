using System;

namespace Common.Domain.Trading
{
    /// <summary>
    /// Cancel counts as success. Any state other than the four listed throws.
    /// </summary>
    public static class TradeCommandStateExtensions
    {
        public static bool IsSuccess(this TradeCommandState tradeCommandState)
        {
            switch (tradeCommandState)
            {
                case TradeCommandState.Cancel:
                case TradeCommandState.Confirm:
                    return true;
                case TradeCommandState.CompletedWithError:
                case TradeCommandState.ErrorOccured:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException("unknown TradeCommandState: " + tradeCommandState);
            }
        }
    }
}
