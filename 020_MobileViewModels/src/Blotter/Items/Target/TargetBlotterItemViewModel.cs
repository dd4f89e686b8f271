/*
 * Presents a trading target as a blotter card. The title combines a symbol name and the target
 * price. The card body is a content view model built by a factory from the same item, and it is
 * disposed together with this view model.
 */
using Common.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Core.Container;
using Mobile.ViewModels.Blotter.ValueSources;

using Common.Domain.Symbols;
using Core.Framework.Extension.Exceptions;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    public class TargetBlotterItemViewModel : BlotterItemViewModelBase,ITargetBlotterItemViewModel
    {
        public TargetBlotterItemViewModel(ITargetBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<ITargetBlotterItem, ITargetCardContentViewModel> cardContentViewModelFactory, IAnalyticService analyticService) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            Title = FormatTitle(blotterItem);
            ContentViewModel = cardContentViewModelFactory.Create(blotterItem);
        }

        public string Title { get; }
        public ITargetCardContentViewModel ContentViewModel { get; }

        /// <summary>
        /// When the item has a resolved symbol, its name is used and the price is formatted with
        /// that symbol's digits. Otherwise the target's symbol alias is used and the price falls
        /// back to its default ToString, since no digit settings are available.
        /// </summary>
        private static string FormatTitle(ITargetBlotterItem blotterItem)
        {
            ISymbol symbol = blotterItem.SymbolModel;
            var price = blotterItem.Target.TargetPrice.NotNull();
            string symbolName;
            string priceFormatted;
            if (symbol != null)
            {
                symbolName = symbol.Name;
                priceFormatted = symbol.DigitsInfo.FormatPrice(price);
            }
            else
            {
                symbolName = blotterItem.Target.SymbolAlias;
                priceFormatted = price.ToString();
            }

            // The localized format string decides the order and wording around the two values.
            return string.Format(MobileStrings.Blotter_TargetCardTitle, symbolName, priceFormatted);
        }

        public override void Dispose()
        {
            ContentViewModel.Dispose();
            base.Dispose();
        }
    }
}
