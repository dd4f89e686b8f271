/*
 * Shared base for the quick trade settings tabs. It exposes whether quick trade is allowed and
 * whether it is enabled, owns the stop loss and take profit editors, and mirrors the enabled flag
 * both ways with the quick trade service. A service change event sets the local flag, and a local
 * change writes back to the service and starts a save of persisted settings. The allowed flag is
 * read only here and is refreshed only when the service raises its event. Construction must happen
 * on the main thread, and Dispose removes both service subscriptions.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
	public abstract class QuickTradeSettingsTabViewModelBase : ViewModelWithPropagatedValidation, IQuickTradeSettingsTabViewModel
    {
	    private readonly ICalculatedField<bool> _isQuickTradeModeAllowed;
	    private readonly IMobileThreadSafeField<bool> _isQuickTradeModeEnabled;
	    private readonly IPersistenceService _persistenceService;
	    protected readonly IQuickTradeService QuickTradeService;

	    protected QuickTradeSettingsTabViewModelBase(IQuickTradeService quickTradeService,
		    IFactory<IQuickTradeStopLossViewModel> quickTradeSettingsStopLossViewModelFactory,
		    IFactory<IQuickTradeTakeProfitViewModel> quickTradeSettingsTakeProfitViewModelFactory,
		    IPersistenceService persistenceService)
	    {
		    ThreadAssert.IsMain();
		    QuickTradeService = quickTradeService;
		    _persistenceService = persistenceService;

		    StopLossViewModel = quickTradeSettingsStopLossViewModelFactory.Create();
		    TakeProfitViewModel = quickTradeSettingsTakeProfitViewModelFactory.Create();

		    // The lambda reads the service on each refresh, so Value is only as current as the
		    // last OnIsQuickTradeModeAllowedChanged.
		    _isQuickTradeModeAllowed = CalculatedFields.CreateCalculatedField<bool>(this, "IsQuickTradeModeAllowed", () => QuickTradeService.IsQuickTradeModeAllowed);
		    // Seeded from the service so the tab opens with the current setting; later changes run
		    // OnQuickTradeModeEnabledChanged, which derived classes extend.
		    _isQuickTradeModeEnabled = MobileThreadSafeFields.CreateMutable(this, QuickTradeService.IsQuickTradeEnabled, OnQuickTradeModeEnabledChanged);

		    QuickTradeService.IsQuickTradeModeEnabledChanged += OnIsQuickTradeModeEnabledServiceValueChanged;
		    QuickTradeService.IsQuickTradeModeAllowedChanged += OnIsQuickTradeModeAllowedChanged;
	    }

	    public bool IsQuickTradeModeAllowed => _isQuickTradeModeAllowed.Value;
	    public bool IsQuickTradeModeEnabled
	    {
		    get => _isQuickTradeModeEnabled.Get();
		    set => _isQuickTradeModeEnabled.Set(value);
	    }

	    public IQuickTradeTakeProfitViewModel TakeProfitViewModel { get; }
	    public IQuickTradeStopLossViewModel StopLossViewModel { get; }

	    public string AnalyticScreenId => "QuickTradeSettings";
	    public string Title => MobileStrings.QuickTrade;
	    public string TabInfoMessage => null;

		protected virtual void OnIsQuickTradeModeEnabledServiceValueChanged()
	    {
		    // Routes the service value through the property, so the usual change handler and any
		    // derived overrides run.
		    IsQuickTradeModeEnabled = QuickTradeService.IsQuickTradeEnabled;
	    }

	    private void OnIsQuickTradeModeAllowedChanged()
	    {
		    _isQuickTradeModeAllowed.Refresh();
	    }

	    protected virtual void OnQuickTradeModeEnabledChanged()
	    {
		    QuickTradeService.IsQuickTradeEnabled = IsQuickTradeModeEnabled;
		    // The save is started without awaiting it, so the handler returns before persisting
		    // completes.
		    _persistenceService.SaveAsync();
	    }

		public override void Dispose()
	    {
		    // The field is disposed before the unsubscribing; the child editors are disposed here
		    // because this class created them.
		    _isQuickTradeModeEnabled.Dispose();
			// ReSharper disable once DelegateSubtraction
		    QuickTradeService.IsQuickTradeModeEnabledChanged -= OnIsQuickTradeModeEnabledServiceValueChanged;
			// ReSharper disable once DelegateSubtraction
		    QuickTradeService.IsQuickTradeModeAllowedChanged -= OnIsQuickTradeModeAllowedChanged;
		    StopLossViewModel.Dispose();
			TakeProfitViewModel.Dispose();
	        base.Dispose();
		}


	    public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

	}
}
