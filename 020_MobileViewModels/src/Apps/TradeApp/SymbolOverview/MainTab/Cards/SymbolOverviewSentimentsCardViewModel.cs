/*
 * Shows the live buy and sell sentiment percentages for a symbol and decides where the sentiment
 * block appears. The constructor subscribes the repository to the symbol name and takes that
 * symbol's sentiment object. On each Updated event it refreshes the buy, sell and visibility
 * fields. Dispose removes the handler and unsubscribes the same name, reversing both steps.
 */
using System;

using Core.Container.Attributes;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Sentiments;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Common.ViewModels.Threading;
using Common.ViewModels.SymbolInfo;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewSentimentsCardViewModel))]
    public class SymbolOverviewSentimentsCardViewModel : ViewModel, ISymbolOverviewSentimentsCardViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICalculatedField<int> _buyPercentageField;
        private readonly ILiveSentimentRepository _liveSentimentRepository;
        private readonly ICalculatedField<int> _sellPercentageField;
        private readonly ISymbol _symbolModel;
        private readonly ISymbolSentiment _symbolSentiment;
        private readonly ICalculatedField<SymbolSentimentVisibility> _visibilityField;

        public SymbolOverviewSentimentsCardViewModel(ISymbol symbolModel, ILiveSentimentRepository liveSentimentRepository,
            IBuildConfiguration buildConfiguration)
        {
            _symbolModel = symbolModel;
            _liveSentimentRepository = liveSentimentRepository;
            _buildConfiguration = buildConfiguration;

            // The subscription is keyed by symbol name, and Dispose releases it with the same key.
            _liveSentimentRepository.Subscribe(_symbolModel.Name);
            _symbolSentiment = _liveSentimentRepository.GetSentiment(_symbolModel.Name);
            _symbolSentiment.Updated += RefreshCalculatedFields;

            _buyPercentageField = this.CreateCalculatedField(nameof(BuyPercentage), () => Round(_symbolSentiment.BuyPercentage));

            _sellPercentageField =
                this.CreateCalculatedField(nameof(SellPercentage), () => Round(_symbolSentiment.SellPercentage));

            _visibilityField = this.CreateCalculatedField(nameof(Visibility), CalculateVisibility);

            // The initial refresh publishes values for sentiment data that is already present
            // before any Updated event fires.
            RefreshCalculatedFields();
        }

        public int BuyPercentage => _buyPercentageField.Value;

        public int SellPercentage => _sellPercentageField.Value;

        public SymbolSentimentVisibility Visibility => _visibilityField.Value;

        /// <summary>
        /// Example: obsolete data gives Gone. Current data gives VisibleUnderChart when
        /// ShowMarketSentiments is off and VisibleUnderQuickTrade when it is on.
        /// </summary>
        private SymbolSentimentVisibility CalculateVisibility()
        {
            // Obsolete or missing data hides the block whatever the build configuration says.
            if (_symbolSentiment.IsObsolete || !_symbolSentiment.HasData)
                return SymbolSentimentVisibility.Gone;

            if (!_buildConfiguration.ShowMarketSentiments)
                return SymbolSentimentVisibility.VisibleUnderChart;

            return SymbolSentimentVisibility.VisibleUnderQuickTrade;
        }

        private static int Round(decimal percentage)
        {
            // Math.Round on a decimal defaults to rounding halves to even, so 62.5 becomes 62 and
            // 63.5 becomes 64. Buy and sell are rounded separately, so their sum need not be 100.
            return (int) Math.Round(percentage);
        }

        private void RefreshCalculatedFields()
        {
            _buyPercentageField.Refresh();
            _sellPercentageField.Refresh();
            _visibilityField.Refresh();
        }

        public void Dispose()
        {
            _symbolSentiment.Updated -= RefreshCalculatedFields;
            _liveSentimentRepository.Unsubscribe(_symbolModel.Name);
        }
    }
}
