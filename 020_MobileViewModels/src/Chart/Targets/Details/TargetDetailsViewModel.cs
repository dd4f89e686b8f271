/*
 * Shows one target on its own screen. The title, story texts and image are read once from the
 * target held by the context at construction, while the price and publish-time strings are
 * calculated fields. The symbol context is optional: without it no trade view model exists, and
 * the price is printed without the symbol's digit formatting. Any trade view model is activated
 * immediately, and Dispose releases it along with the image and the time-provider subscription.
 */
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Targets.Trade;
using Common.Domain.Symbols;
using Common.Domain.Targets;
using Common.ViewModels.Threading;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Chart.Targets.Details
{
    public class TargetDetailsViewModel : TabOrScreenViewModel, ITargetDetailsViewModel
    {
        private readonly ISymbol _symbolModel;
        private readonly ICalculatedField<string> _symbolNameAndTargetPrice;
        private readonly ITarget _target;
        private readonly ICalculatedField<string> _userDateTimeString;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

        public TargetDetailsViewModel(ISymbolContext symbolContext,
                                      ITargetContext targetContext,
                                      IFactory<string, IImageViewModel> imageViewModelFactory,
                                      ITargetTradeViewModelFactory targetTradeViewModelFactory,
                                      IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider)
        {
            _symbolModel = symbolContext?.Value;
            // Takes a snapshot of the target, so later changes to the context do not update this
            // screen. The context must hold a target here, because the target is dereferenced
            // immediately below.
            _target = targetContext.Target;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;

            Title = string.Format(MobileStrings.TwoStringsDividedByDash, "Target", _target.SymbolAlias);
            TargetTitle = _target.Story?.Title;
            Summary = _target.Story?.Summary;
            Details = _target.Story?.DetailsSeparatedByBlankLines;
            _symbolNameAndTargetPrice = CalculatedFields.CreateCalculatedField<string>(this, nameof(SymbolNameAndTargetPrice), CalculatedSymbolNameAndTargetPrice);

            _userDateTimeString = CalculatedFields.CreateCalculatedField<string>(this, nameof(UserDateTimeString), CalculatedUserDateTimeString);
            // The image view model is created only when the target has a non-empty URL; otherwise
            // ImageViewModel stays null.
            if (_target.ImageUrl.HasChars())
                ImageViewModel = imageViewModelFactory.Create(_target.ImageUrl);
            if (symbolContext != null)
            {
                // Trades from this screen ask for confirmation and report to no listener. The
                // trade view model is activated at once, because this screen has no sheet
                // visibility to follow.
                TradeViewModel = targetTradeViewModelFactory.Create(symbolContext, targetContext, null, TapTradeMode.WithConfirmation, "targetDetails");
                TradeViewModel.Activate();
            }
            _userTimeStringWithOffsetProvider.IsReadyChanged += RefreshUserDateTimeString;
        }

        public string SymbolNameAndTargetPrice => _symbolNameAndTargetPrice.Value;
        public string UserDateTimeString => _userDateTimeString.Value;
        public string TargetTitle { get; }
        public IImageViewModel ImageViewModel { get; }
        public string Summary { get; }
        public string Details { get; }
        public ITargetTradeViewModel TradeViewModel { get; }
        public string Disclaimer => MobileStrings.TradingCentralDisclaimer;
        public string AnalyticScreenId => "TargetDetails";
        public string Title { get; }

        private string CalculatedSymbolNameAndTargetPrice()
        {
            if (_target.TargetPrice == null)
                return null;

            // Without a symbol, the raw decimal is printed through ToString instead of the
            // symbol's digit formatting.
            var format = _symbolModel != null ? _symbolModel.DigitsInfo.FormatPrice(_target.TargetPrice.Value) : _target.TargetPrice.Value.ToString();
            return string.Format(MobileStrings.TwoStringsDividedByDash, _target.SymbolAlias, format);
        }

        private string CalculatedUserDateTimeString()
        {
            // Returns null until the provider is ready; RefreshUserDateTimeString recomputes the
            // value when readiness changes.
            if (!_userTimeStringWithOffsetProvider.IsReady)
                return null;

            return _userTimeStringWithOffsetProvider.Get(_target.UtcPublishTime, "dd/MM/yyyy HH:mm");
        }

        private void RefreshUserDateTimeString()
        {
            _userDateTimeString.Refresh();
        }

        public void Dispose()
        {
            // Unsubscribes so the time provider no longer holds this screen. The image and trade
            // view models exist only if the constructor created them, hence the null checks.
            _userTimeStringWithOffsetProvider.IsReadyChanged -= RefreshUserDateTimeString;
            ImageViewModel?.Dispose();
            TradeViewModel?.Dispose();
        }
    }
}
