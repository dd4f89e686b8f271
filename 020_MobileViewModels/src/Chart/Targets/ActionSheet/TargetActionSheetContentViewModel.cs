/*
 * Presents one target in the chart action sheet. Display strings for the symbol and target price,
 * the publish time and the term are calculated fields derived from the target context. Two
 * commands push the details and settings screens. A trade view model built in the constructor does
 * the trading, and Activate and Deactivate only forward to it. A target change refreshes all three
 * strings and the details command state, while a change in provider readiness refreshes only the
 * time string.
 */
using Core.Container;
using Mobile.ViewModels.Commands;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Targets.Details;
using Mobile.ViewModels.Chart.Targets.Settings;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Targets.Trade;
using Common.Domain.Symbols;
using Common.ViewModels.Threading;
using Common.Domain.Targets;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
    public class TargetActionSheetContentViewModel : ViewModel, ITargetActionSheetContentViewModel
    {
        private readonly INavigationService _navigationService;

        private readonly ISymbolContext _symbolContext;
        private readonly ICalculatedField<string> _symbolNameAndTargetPrice;
        private readonly ITargetContext _targetContext;
        private readonly ITargetDetailsViewModelFactory _targetDetailsViewModelFactory;
        private readonly IFactory<ISymbol, ITargetSettingsViewModel> _targetSettingsViewModelFactory;
        private readonly ICalculatedField<string> _targetTermString;
        private readonly ICalculatedField<string> _userDateTimeString;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

        public TargetActionSheetContentViewModel(ISymbolContext symbolContext,
                                                 ITargetContext targetContext,
                                                 ITargetDetailsViewModelFactory targetDetailsViewModelFactory,
                                                 IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
                                                 INavigationService navigationService,
                                                 IFactory<ISymbol, ITargetSettingsViewModel> targetSettingsViewModelFactory,
                                                 INavigationCommandFactory navigationCommandFactory,
                                                 ITargetTradeListener targetTradeListener,
                                                 ITargetTradeViewModelFactory targetTradeViewModelFactory)
        {
            _symbolContext = symbolContext;
            _targetContext = targetContext;
            _targetDetailsViewModelFactory = targetDetailsViewModelFactory;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
            _navigationService = navigationService;
            _targetSettingsViewModelFactory = targetSettingsViewModelFactory;
            // Uses instant tap-to-trade mode and passes the listener through, so the owner of this
            // sheet receives trades made from it.
            TradeViewModel = targetTradeViewModelFactory.Create(_symbolContext, _targetContext, targetTradeListener, TapTradeMode.Instantly, "target");

            // Each calculated field pairs a property name with its calculation. The change
            // handlers below call Refresh whenever one of the inputs changes.
            _symbolNameAndTargetPrice = CalculatedFields.CreateCalculatedField<string>(this, nameof(SymbolNameAndTargetPrice), CalculateSymbolNameAndTargetPrice);
            _userDateTimeString = CalculatedFields.CreateCalculatedField<string>(this, nameof(UserDateTimeString), CalculateUserDateTimeString);
            _targetTermString = CalculatedFields.CreateCalculatedField<string>(this, nameof(TargetTermString), CalculateTargetTermString);
            // Details stays disabled while the context has no target, because
            // TargetDetailsViewModel dereferences the target in its constructor; the target change
            // handler re-evaluates this.
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails, CanShowDetails);
            ShowSettingsCommand = navigationCommandFactory.Create(ShowSettings);
            _targetContext.Changed += OnTargetContextChanged;
            _userTimeStringWithOffsetProvider.IsReadyChanged += OnUserTimeStringWithOffsetProviderIsReadyChanged;
        }

        /// <summary>
        /// Read on each access, so every calculation sees the context's current symbol and target
        /// rather than a copy.
        /// </summary>
        private ISymbol SymbolModel => _symbolContext.Value;
        private ITarget Target => _targetContext.Target;

        public ITargetTradeViewModel TradeViewModel { get; }

        public string TargetTermString => _targetTermString.Value;
        public string SymbolNameAndTargetPrice => _symbolNameAndTargetPrice.Value;
        public string UserDateTimeString => _userDateTimeString.Value;
        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShowSettingsCommand { get; }

        public void Activate()
        {
            TradeViewModel.Activate();
        }

        public void Deactivate()
        {
            TradeViewModel.Deactivate();
        }

        private bool CanShowDetails()
        {
            return _targetContext.Target != null;
        }

        private void ShowDetails()
        {
            var detailsViewModel = _targetDetailsViewModelFactory.Create(_symbolContext, _targetContext);
            _navigationService.Push(detailsViewModel);
        }

        private void ShowSettings()
        {
            var viewModel = _targetSettingsViewModelFactory.Create(SymbolModel);
            _navigationService.Push(viewModel);
        }

        private string CalculateTargetTermString()
        {
            // Yields null without a target instead of throwing.
            return Target?.Term.ToDisplayString();
        }

        private string CalculateSymbolNameAndTargetPrice()
        {
            // Null when there is no target or the target has no price. Otherwise the price is
            // formatted with the symbol's digit settings and joined to the symbol name through the
            // localized two-part format string.
            if (Target?.TargetPrice == null)
                return null;
            var priceString = SymbolModel.DigitsInfo.FormatPrice(Target.TargetPrice.Value);
            return string.Format(MobileStrings.TwoStringsDividedByDash, SymbolModel.Name, priceString);
        }

        private string CalculateUserDateTimeString()
        {
            if (!_userTimeStringWithOffsetProvider.IsReady)
                return null;
            // Null until the time provider is ready, and null while no target is selected.
            // Otherwise the provider renders the UTC publish time as day/month/year with 24-hour
            // hours and minutes.
            return Target != null ? _userTimeStringWithOffsetProvider.Get(Target.UtcPublishTime, "dd/MM/yyyy HH:mm") : null;
        }

        private void OnTargetContextChanged()
        {
            _symbolNameAndTargetPrice.Refresh();
            _userDateTimeString.Refresh();
            // The target may have switched between null and non-null, which changes whether
            // details can open.
            ShowDetailsCommand.RaiseCanExecuteChanged();
            _targetTermString.Refresh();
        }

        private void OnUserTimeStringWithOffsetProviderIsReadyChanged()
        {
            // Only the time string depends on provider readiness, so only that field is refreshed.
            _userDateTimeString.Refresh();
        }

        public void Dispose()
        {
            // The target context and time provider can outlive this sheet, so both handlers must
            // be removed, or those sources would keep this instance reachable.
            _targetContext.Changed -= OnTargetContextChanged;
            _userTimeStringWithOffsetProvider.IsReadyChanged -= OnUserTimeStringWithOffsetProviderIsReadyChanged;
            ShowDetailsCommand.Dispose();
            ShowSettingsCommand.Dispose();
            TradeViewModel.Dispose();
        }
    }
}
