/*
 * Contract for a dialog that duplicates a popular market watchlist: a non-null editable name, a
 * read-only description, and asynchronous cancel and submit commands; it is disposable.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IDuplicatePopularMarketWatchlistDialogFragmentViewModel : IDialogViewModel, IDisposable
    {
        [NotNull]
        string Name { get; [UsedImplicitly] set; }

        [NotNull]
        string Description { get; }

        [NotNull]
        IAsyncMobileRelayCommand CancelCommand { get; }

        [NotNull, UsedImplicitly]
        IAsyncMobileRelayCommand SubmitCommand { get; }
    }
}
