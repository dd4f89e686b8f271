/*
 * Splits a target blotter item into a titled wrapper and a disposable content view model, which
 * carries the story texts, term, image, a target trade view model and navigation commands for
 * details and settings.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Targets.Trade;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    public interface ITargetBlotterItemViewModel : IBlotterItemViewModel
    {
        ITargetCardContentViewModel ContentViewModel { get; }
        string Title { get; }
    }

    public interface ITargetCardContentViewModel : IDisposable
    {
        ITargetTradeViewModel TradeViewModel { get; }
        string StorySummary { get; }
        string StoryTitle { get; }
        IImageViewModel ImageViewModel { get; }
        string Term { get; }
        INavigationCommand ShowDetailsCommand { get; }
        INavigationCommand ShowSettingsCommand { get; }
        /// <summary>
        /// The only settable member, so callers write into the content whether the card lies in the
        /// visible area.
        /// </summary>
        bool IsInVisibleArea { get; set; }
    }
}
