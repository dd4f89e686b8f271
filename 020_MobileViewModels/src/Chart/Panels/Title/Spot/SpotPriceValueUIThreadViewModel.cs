/*
 * Shows the current bid or ask quote of the chart's symbol as text, in a fixed colour. It updates
 * on quote changes and on selection changes. It is visible only when there is text and no bar is
 * selected on the chart.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;
using Mobile.ViewModels.Services;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    public class SpotPriceValueUIThreadViewModel : ViewModel, ISpotPriceValueUIThreadViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly ICurrentBarUIThreadService _currentBarUIThreadService;
        private readonly SpotPriceType _spotPriceType;
        private string _displayValue;
        private bool _isVisible;

        public SpotPriceValueUIThreadViewModel(SpotPriceType spotPriceType, Core.Framework.Extension.System.Color color,
            IChartContext chartContext)
        {
            Color = color;
            _chartContext = chartContext;
            _spotPriceType = spotPriceType;
            _currentBarUIThreadService = _chartContext.CurrentBarUIThreadService;
            _chartContext.SymbolWrapper.UIThreadQuotesChanged += Update;
            _currentBarUIThreadService.Changed += Update;
            Update();
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        public Core.Framework.Extension.System.Color Color { get; }

        public string DisplayValue
        {
            get => _displayValue;
            private set => SetProperty(ref _displayValue, value);
        }

        private void Update()
        {
            // With no symbol, GetValue returns null, and calling ToString on the empty nullable
            // gives an empty string, not null.
            DisplayValue = GetValue().ToString();
            // This must run after DisplayValue is set, because GetVisibility reads the new text.
            IsVisible = GetVisibility();
        }

        private bool GetVisibility()
        {
            // When a bar is selected, the spot price is hidden, and the current-bar values are
            // shown in its place.
            return DisplayValue.HasChars() && !_currentBarUIThreadService.Index.HasValue;
        }

        private Quote? GetValue()
        {
            var symbol = _chartContext.SymbolWrapper.UIThreadSymbol;
            if (symbol == null)
                return null;
            switch (_spotPriceType)
            {
                case SpotPriceType.Bid:
                    return symbol.Bid;
                case SpotPriceType.Ask:
                    return symbol.Ask;
                default:
                    // Any spot price type other than Bid or Ask throws, both here and from the
                    // constructor's first Update.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void Dispose()
        {
            _chartContext.SymbolWrapper.UIThreadQuotesChanged -= Update;
            _currentBarUIThreadService.Changed -= Update;
        }
    }
}
