/*
 * Describes a deal as the two assets exchanged and their amounts. For a buy, the base asset is
 * bought in the given volume and the quote asset is sold in price times volume. For a sell the
 * roles swap.
 */
using System.ComponentModel;
using Common.Domain;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.ViewModels.TradeWatch.Deals {
    [Export(InstanceKind.PerDependency, typeof(BuySellViewModel), typeof(IBuySellViewModel))]
    public class BuySellViewModel : IBuySellViewModel {
        public BuySellViewModel(ISymbol symbol, decimal? price, TradeSide tradeSide, decimal volume) {
            if (tradeSide == TradeSide.Buy) {
                BuyVolume = volume;
                if (price.HasValue) {
                    // Example: buying 1000 at price 1.25 gives BuyVolume 1000 in the base asset
                    // and SellVolume 1250 in the quote asset. Without a price, the quote-side
                    // amount stays zero.
                    SellVolume = price.Value * volume;
                }
                BuySymbol = symbol.BaseAsset.DisplayName;
                SellSymbol = symbol.QuoteAsset.DisplayName;
            }
            else {
                SellVolume = volume;
                if (price.HasValue) {
                    BuyVolume = price.Value * volume;
                }
                SellSymbol = symbol.BaseAsset.DisplayName;
                BuySymbol = symbol.QuoteAsset.DisplayName;
            }
        }
        public decimal BuyVolume {
            get;
        }
        public decimal SellVolume {
            get;
        }
        public string BuySymbol {
            get;
        }
        public string SellSymbol {
            get;
        }
        /// <summary>
        /// Never raised; all values are fixed at construction.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
