/*
 * Shows an FXStreet news item as a blotter card and opens its full text. The constructor copies
 * the title, creates an image view model only for a non-blank image URL, and normalises the
 * summary for display. The details command picks a screen title from the item type, asks the HTML
 * provider for the formatted body, and pushes an HTML viewer with both. Dispose releases the
 * optional image and the command before the base class.
 */
using System;
using Common.Domain.Analytic;
using Common.ViewModels;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.Domain.Blotter.Events.FxStreetNews;

namespace Mobile.ViewModels.Blotter.Items.FxStreetNews
{
    public class FxStreetNewsItemViewModel : BlotterItemViewModelBase, IFxStreetNewsItemViewModel
    {
        private readonly IFxStreetHtmlDescriptionProvider _fxStreetHtmlDescriptionProvider;
        private readonly IFxStreetNewsItem _fxStreetNewsItem;
        private readonly INavigationService _navigationService;

        public FxStreetNewsItemViewModel(IFxStreetNewsItem fxStreetNewsItem, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory, IFactory<string, IImageViewModel> imageViewModelFactory,
            INavigationService navigationService, INavigationCommandFactory navigationCommandFactory, IFxStreetHtmlDescriptionProvider fxStreetHtmlDescriptionProvider, IAnalyticService analyticService) : base(fxStreetNewsItem, blotterTimeValueSourceFactory, analyticService)
        {
            _fxStreetNewsItem = fxStreetNewsItem;
            _navigationService = navigationService;
            _fxStreetHtmlDescriptionProvider = fxStreetHtmlDescriptionProvider;
            Title = _fxStreetNewsItem.Title;
            // ImageViewModel stays null for a null, empty or whitespace URL, which is why Dispose
            // uses a null-conditional call on it.
            if (!string.IsNullOrWhiteSpace(_fxStreetNewsItem.ImageUrl))
            {
                ImageViewModel = imageViewModelFactory.Create(_fxStreetNewsItem.ImageUrl);
            }

            Summary = AdjustSummary(_fxStreetNewsItem.Summary);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
        }

        public string Title { get; }
        public IImageViewModel ImageViewModel { get; }
        public string Summary { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        private void ShowDetails()
        {
            string title;
            // Each plain news type and its with-image variant share one screen title. Any other
            // item type throws ArgumentOutOfRangeException when the command runs, not when the
            // card is built.
            switch (_fxStreetNewsItem.ItemType)
            {
                case BlotterItemType.FinancialNews:
                case BlotterItemType.FinancialNewsWithImage:
                    title = MobileStrings.FXStreetNews;
                    break;
                case BlotterItemType.CryptoNews:
                case BlotterItemType.CryptoNewsWithImage:
                    title = MobileStrings.FXStreetCryptoNews;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The HTML is built only when details are opened, not when the card is created.
            string html = _fxStreetHtmlDescriptionProvider.GetHtml(_fxStreetNewsItem);

            var parameters = new HtmlViewerViewModelParameters
            {
                Title = title,
                Html = html
            };
            _navigationService.Push(typeof(HtmlViewerViewModel), parameters);
        }

        /// <summary>
        /// Null or empty input gives an empty string. Otherwise the text is trimmed, kept as is if
        /// it ends with a period, or given an ellipsis. For example, "Gold rises " becomes "Gold
        /// rises...", and "Gold rises. " becomes "Gold rises.".
        /// </summary>
        private static string AdjustSummary(string summary)
        {
            if (summary.IsNullOrEmpty())
            {
                return string.Empty;
            }

            summary = summary.Trim();
            if (summary.EndsWith("."))
            {
                return summary;
            }

            return summary + "...";
        }

        public override void Dispose()
        {
            ImageViewModel?.Dispose();
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
