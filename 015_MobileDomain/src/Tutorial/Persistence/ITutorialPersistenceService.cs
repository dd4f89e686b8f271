using Common.Domain;
using System;

namespace Mobile.Domain.Tutorial.Persistence
{
    public interface ITutorialPersistenceService
    {
        /// <summary>
        /// Persisted so the tutorial can resume at this step after the app is restarted or killed.
        /// </summary>
        TutorialStep CurrentStep { get; set; }

        /// <summary>
        /// Side of the selected trade/position, if the current trade/position is not set or is closed => it must be null.        
        /// Selection can be disabled in the tutorial.
        /// </summary>
        TradeSide? SelectedTradeSide { get; set; }

        /// <summary>
        /// This symbol is used for the position in the Watchlist, ActiveOrders and TradeView during the trade creation and for one day after its close.        
        /// It can be useful for user, when he jumps back in the tutorial, the IOS may also kill the app from time to time,
        /// then this symbol will be opened, if we otherwise force user switching symbols.
        /// </summary>
        string? SelectedSymbolForPosition { get; set; }

        /// <summary>
        /// Stored as an absolute value so resuming does not reapply the increases each state adds
        /// on entry.
        /// </summary>
        int ProgressBarValue { get; set; }

        /// <summary>
        /// Tutorial is shown from Settings or Registration or Aod.
        /// </summary>
        string ShownFrom { get; set; }

        /// <summary>
        /// Win or Loose
        /// </summary>
        string TradeResult { get; set; }
        
        /// <summary>
        /// Total used for the progress bar; it is known only after OpenDemoAccount completes.
        /// </summary>
        int CountOfSteps { get; set; }
        
        /// <summary>
        /// Used for TutorialStart event. CountOfSteps must be known => OpenDemoAccount step must be completed.
        /// </summary>
        bool TutorialShownEventSent { get; set; }

        /// <summary>
        /// Raised when SelectedSymbolForPosition is set, so views showing the position symbol can
        /// reopen it.
        /// </summary>
        event Action SelectedSymbolForPositionChanged;
    }
}
