/*
 * Asks the user to confirm a tap trade when the given tap mode calls for it, takes side, size and
 * symbol as context plus a non-null cancellation token, and returns a bool.
 */
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Used for Tap to trade (instant trading from chart)
    /// </summary>
    public interface ITapTradeConfirmationService
    {
        Task<bool> AskForConfirmationIfNeeded(
            TapTradeMode tradeMode,
            TradeSide tradeSide,
            Size size,
            ISymbol symbol,
            [NotNull] IPublicCancellationToken cancellationToken);
    }
}
