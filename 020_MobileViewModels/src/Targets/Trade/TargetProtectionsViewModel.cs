/*
 * Drives the take-profit, stop-loss and guaranteed-stop-loss switches, prices, titles and
 * subtitles for one chart target. The constructor builds its own trade-side context and uses the
 * factories to create the protection value sources and their subtitle sources. It exposes their
 * values through calculated fields, which are refreshed from Invalidated handlers and from the
 * switch change callbacks. The stop-loss price, title, subtitle and corrected flag come from the
 * guaranteed source while the guaranteed switch is on, and from the plain stop-loss source
 * otherwise. The switches are linked: unchecking stop loss clears guaranteed, checking guaranteed
 * sets stop loss, and a limited-risk account forces both on. Dispose removes every handler and
 * disposes the objects created here.
 */
using System;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Targets;
using Common.Domain.ValueSources;
using Common.ViewModels;
using Common.ViewModels.Protection.StopLoss;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets;
using Mobile.ViewModels.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
namespace Mobile.ViewModels.Targets.Trade;

public sealed class TargetProtectionsViewModel : Base.ViewModel, ITargetProtectionsViewModel
{
	private readonly IGuaranteedStopLossStateValueSource _guaranteedStopLossStateValueSource;
	private readonly ICalculatedField<string> _guaranteedStopLossSubtitle;
	private readonly ISubtitleValueSource _guaranteedStopLossSubtitleValueSource;
	private readonly IGuaranteedStopLossValueSource _guaranteedStopLossValueSource;
	private readonly ICalculatedField<bool> _isCorrectedStopLoss;
	private readonly ICalculatedField<bool> _isCorrectedTakeProfit;
	private readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
	private readonly IMobileThreadSafeField<bool> _isGuaranteedStopLossChecked;
	private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
	private readonly IMobileThreadSafeField<bool> _isStopLossChecked;
	private readonly ICalculatedField<bool> _isStopLossSwitchEnabled;
	private readonly IMobileThreadSafeField<bool> _isTakeProfitChecked;
	private readonly ITargetProtectionPopupService _popupService;
	private readonly ICalculatedField<decimal?> _stopLossOrGsl;
	private readonly ICalculatedField<string> _stopLossSubtitle;
	private readonly ISubtitleValueSource _stopLossSubtitleValueSource;
	private readonly ICalculatedField<string> _stopLossTitle;
	private readonly IStopLossValueSource _stopLossValueSource;
	private readonly ISymbolContext _symbolContext;
	private readonly ICalculatedField<decimal?> _takeProfit;
	private readonly ICalculatedField<string> _takeProfitSubtitle;
	private readonly ISubtitleValueSource _takeProfitSubtitleValueSource;
	private readonly ICalculatedField<string> _takeProfitTitle;
	private readonly ITakeProfitValueSource _takeProfitValueSource;
	private readonly ITargetContext _targetContext;
	private readonly IContext<TradeSide> _tradeSideContext;

	/// <summary>
	/// There is no setter and no calculation, so this view model never disables the take-profit
	/// switch.
	/// </summary>
	public bool IsTakeProfitSwitchEnabled { get; } = true;

	public TargetProtectionsViewModel(
		ISymbolContext symbolContext,
		IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
		ISizeContext sizeContext,
		ITargetContext targetContext,
		IMobileRelayCommandFactory mobileRelayCommandFactory,
		ITradeSideContextFactory tradeSideContextFactory,
		ISubtitleValueSourceFactory subtitleValueSourceFactory,
		ITargetProtectionValueSourceFactory protectionValueSourceFactory,
		IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
		ITargetProtectionPopupService popupService,
		IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory)
	{
		_symbolContext = symbolContext;
		_targetContext = targetContext;
		// A fresh trade-side context is made for each view model. It starts from the default and
		// takes the target's side when a target is already selected. The same instance goes to all
		// three value sources below, so OnTargetChanged updates their side through it.
		_tradeSideContext = tradeSideContextFactory.CreateDefault();
		if (SelectedTarget is not null)
			_tradeSideContext.Value = SelectedTarget.TradeSide;

		_popupService = popupService;
		_takeProfitValueSource = protectionValueSourceFactory.CreateTakeProfit(symbolContext, _tradeSideContext, _targetContext);
		_guaranteedStopLossValueSource = protectionValueSourceFactory.CreateGuaranteedStopLoss(symbolContext, _tradeSideContext, _targetContext);
		_stopLossValueSource = protectionValueSourceFactory.CreateStopLoss(symbolContext, _tradeSideContext, _targetContext);
		// Take profit is paired with ProfitSign.Positive, while both stop variants use
		// ProfitSign.Negative.
		_takeProfitSubtitleValueSource = subtitleValueSourceFactory.Create(symbolContext, sizeContext, _targetContext, _takeProfitValueSource, ProfitSign.Positive);
		_guaranteedStopLossSubtitleValueSource = subtitleValueSourceFactory.Create(symbolContext, sizeContext, _targetContext, _guaranteedStopLossValueSource, ProfitSign.Negative);
		_stopLossSubtitleValueSource = subtitleValueSourceFactory.Create(symbolContext, sizeContext, _targetContext, _stopLossValueSource, ProfitSign.Negative);
		_isGuaranteedStopLossAllowedValueSource = mobileIsGuaranteedStopLossAllowedValueSourceFactory.Create(symbolContext);
		_guaranteedStopLossStateValueSource = guaranteedStopLossStateValueSourceFactory.Create(_isGuaranteedStopLossAllowedValueSource);
		// The guaranteed-stop-loss state is made eager on the UI thread and wrapped as a
		// thread-safe view model for binding.
		GuaranteedStopLossStateViewModel = _guaranteedStopLossStateValueSource.AsEager(ThreadKind.UI).ToThreadSafeViewModel();
		_isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
	   _takeProfitSubtitle = CalculatedFields.CreateCalculatedField(this, nameof(TakeProfitSubtitle), () => _takeProfitSubtitleValueSource.Value);
		// The guaranteed switch starts unchecked, and its change callback keeps the stop-loss
		// fields and the stop-loss switch in step.
		_isGuaranteedStopLossChecked = MobileThreadSafeFields.CreateMutable(this, false, OnGuaranteedStopLossCheckedChanged);
		_stopLossSubtitle = CalculatedFields.CreateCalculatedField(this, nameof(StopLossSubtitle), CalculateStopLossSubtitle);
		_guaranteedStopLossSubtitle = CalculatedFields.CreateCalculatedField(this, nameof(GuaranteedStopLossSubtitle), CalculateGuaranteedStopLossSubtitle);
		_isStopLossSwitchEnabled = CalculatedFields.CreateCalculatedField(this, nameof(IsStopLossSwitchEnabled), CalculateIsStopLossSwitchEnabled);
		_isStopLossChecked = MobileThreadSafeFields.CreateMutable(this, false, OnStopLossCheckedChanged);
		// Take profit starts checked and has no change callback, because no calculated field here
		// reads this switch.
		_isTakeProfitChecked = MobileThreadSafeFields.CreateMutable(this, true);
		_stopLossOrGsl = CalculatedFields.CreateCalculatedField(this, nameof(StopLossOrGsl), CalculateStopLossOrGsl);
		_takeProfit = CalculatedFields.CreateCalculatedField(this, nameof(TakeProfit), () => _takeProfitValueSource.Value);
		_takeProfitTitle = CalculatedFields.CreateCalculatedField(this, nameof(TakeProfitTitle), CalculateTakeProfitTitle);
		_stopLossTitle = CalculatedFields.CreateCalculatedField(this, nameof(StopLossTitle), CalculateStopLossTitle);
		_isCorrectedTakeProfit = CalculatedFields.CreateCalculatedField(this, nameof(IsCorrectedTakeProfit), CalculateIsCorrectedTakeProfit);
		_isCorrectedStopLoss = CalculatedFields.CreateCalculatedField(this, nameof(IsCorrectedStopLoss), CalculateIsCorrectedStopLoss);
		// This is evaluated once from the current symbol's guaranteed charge and is not recomputed
		// later.
		IsGuaranteedStopLossSubtitleVisible = SymbolModel.GuaranteedCharge > 0;
		StopLossWarningCommand = mobileRelayCommandFactory.Create(OnStopLossWarningIconClicked);
		TakeProfitWarningCommand = mobileRelayCommandFactory.Create(OnTakeProfitWarningIconClicked);
		// Every subscription made here is removed in Dispose.
		_targetContext.Changed += OnTargetChanged;
		_takeProfitValueSource.Invalidated += OnTakeProfitValueSourceInvalidated;
		_guaranteedStopLossValueSource.Invalidated += OnGuaranteedStopLossValueSourceInvalidated;
		_stopLossValueSource.Invalidated += OnStopLossValueSourceInvalidated;
		_stopLossSubtitleValueSource.Invalidated += OnStopLossSubtitleValueSourceInvalidated;
		_takeProfitSubtitleValueSource.Invalidated += OnTakeProfitSubtitleValueSourceInvalidated;
		_guaranteedStopLossSubtitleValueSource.Invalidated += OnGuaranteedStopLossSubtitleValueSourceInvalidated;
		_guaranteedStopLossStateValueSource.Invalidated += OnGuaranteedStopLossStateValueSourceInvalidated;
		_isLimitedRiskAccountEagerValueSource.Invalidated += OnIsLimitedRiskAccountEagerValueSourceInvalidated;
		// This runs last, after every field and subscription exists, because the switch setters
		// lead to change callbacks that refresh those fields.
		TrySetStopLossAndGslSwitches();
	}

	/// <summary>
	/// These are read from the contexts on every access, so they always reflect the current symbol
	/// and target.
	/// </summary>
	private ISymbol SymbolModel => _symbolContext.Value;
	private ITarget? SelectedTarget => _targetContext.Target;

	public bool IsStopLossChecked
	{
		get => _isStopLossChecked.Get();
		set => _isStopLossChecked.Set(value);
	}

	public bool IsTakeProfitChecked
	{
		get => _isTakeProfitChecked.Get();
		set => _isTakeProfitChecked.Set(value);
	}

	public bool IsGuaranteedStopLossChecked
	{
		get => _isGuaranteedStopLossChecked.Get();
		set => _isGuaranteedStopLossChecked.Set(value);
	}

	public string TakeProfitTitle => _takeProfitTitle.Value;
	public string TakeProfitSubtitle => _takeProfitSubtitle.Value;
	public string StopLossTitle => _stopLossTitle.Value;
	public string StopLossSubtitle => _stopLossSubtitle.Value;
	public bool IsStopLossSwitchEnabled => _isStopLossSwitchEnabled.Value;
	public bool IsCorrectedStopLoss => _isCorrectedStopLoss.Value;
	public bool IsCorrectedTakeProfit => _isCorrectedTakeProfit.Value;
	public string GuaranteedStopLossSubtitle => _guaranteedStopLossSubtitle.Value;
	public bool IsGuaranteedStopLossSubtitleVisible { get; }
	public IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
	public IMobileCommand StopLossWarningCommand { get; }
	public decimal? StopLossOrGsl => _stopLossOrGsl.Value;
	public IMobileCommand TakeProfitWarningCommand { get; }
	public decimal? TakeProfit => _takeProfit.Value;

	/// <summary>
	/// The price is refreshed first because the title and corrected flag read it. Turning stop loss
	/// off also clears the guaranteed switch. That triggers OnGuaranteedStopLossCheckedChanged,
	/// which sees false and leaves stop loss alone, so the two callbacks do not loop.
	/// </summary>
	private void OnStopLossCheckedChanged()
	{
		_stopLossOrGsl.Refresh();
		_stopLossTitle.Refresh();
		_isCorrectedStopLoss.Refresh();
		_stopLossSubtitle.Refresh();
		if (!_isStopLossChecked.Get())
			IsGuaranteedStopLossChecked = false;
	}

	/// <summary>
	/// Checking guaranteed sets stop loss on. OnStopLossCheckedChanged then finds stop loss checked
	/// and does not touch the guaranteed switch.
	/// </summary>
	private void OnGuaranteedStopLossCheckedChanged()
	{
		_stopLossOrGsl.Refresh();
		_stopLossSubtitle.Refresh();
		_isCorrectedStopLoss.Refresh();
		// The stop-loss title shows the price chosen above, so it is refreshed after it.
		_stopLossTitle.Refresh();
		if (_isGuaranteedStopLossChecked.Get())
			IsStopLossChecked = true;
	}

	/// <summary>
	/// _takeProfit is refreshed before the title, which formats _takeProfit.Value.
	/// </summary>
	private void OnTakeProfitValueSourceInvalidated()
	{
		_takeProfit.Refresh();
		_isCorrectedTakeProfit.Refresh();
		_takeProfitTitle.Refresh();
	}

	/// <summary>
	/// The stop-loss source is refreshed whichever switch is on, because CalculateStopLossOrGsl
	/// decides at read time which source to use.
	/// </summary>
	private void OnStopLossValueSourceInvalidated()
	{
		_stopLossOrGsl.Refresh();
		_isCorrectedStopLoss.Refresh();
		_stopLossTitle.Refresh();
	}

	/// <summary>
	/// The stop-loss subtitle shows the guaranteed subtitle while the guaranteed switch is checked,
	/// so this source feeds it too.
	/// </summary>
	private void OnGuaranteedStopLossSubtitleValueSourceInvalidated()
	{
		_stopLossSubtitle.Refresh();
	}

	private void OnTakeProfitSubtitleValueSourceInvalidated()
	{
		_takeProfitSubtitle.Refresh();
	}

	/// <summary>
	/// With guaranteed checked this returns the guaranteed source's price, and otherwise the
	/// stop-loss source's price. Either may be null.
	/// </summary>
	private decimal? CalculateStopLossOrGsl() => IsGuaranteedStopLossChecked
		? _guaranteedStopLossValueSource.Value
		: _stopLossValueSource.Value;

	private void OnStopLossSubtitleValueSourceInvalidated()
	{
		_stopLossSubtitle.Refresh();
	}

	private void OnGuaranteedStopLossValueSourceInvalidated()
	{
		_stopLossOrGsl.Refresh();
		_isCorrectedStopLoss.Refresh();
		_stopLossTitle.Refresh();
	}

	/// <summary>
	/// A price counts as corrected only when a target exists, a price exists and the price differs
	/// from the target's Pivot. For example, a pivot of 1.2000 and a price of 1.1995 gives true,
	/// and a null price gives false.
	/// </summary>
	private bool CalculateIsCorrectedStopLoss() => SelectedTarget is not null && StopLossOrGsl is not null && SelectedTarget.Pivot != StopLossOrGsl;

	/// <summary>
	/// This reads the value source directly rather than _takeProfit and compares the result with
	/// the target's TargetPrice.
	/// </summary>
	private bool CalculateIsCorrectedTakeProfit() => SelectedTarget is not null && _takeProfitValueSource.Value is not null && SelectedTarget.TargetPrice != _takeProfitValueSource.Value;

	/// <summary>
	/// The switch is disabled only when the state is FullAccess and the account is limited-risk. In
	/// that case TrySetStopLossAndGslSwitches has already forced both switches on. Any other state,
	/// or a non-limited account, leaves the switch enabled.
	/// </summary>
	private bool CalculateIsStopLossSwitchEnabled() => _guaranteedStopLossStateValueSource.Value is not GuaranteedStopLossState.FullAccess || !_isLimitedRiskAccountEagerValueSource.Value;

	private void OnGuaranteedStopLossStateValueSourceInvalidated()
	{
		_isStopLossSwitchEnabled.Refresh();
	}

	/// <summary>
	/// When the limited-risk flag changes, switch enabling is recalculated and the switches are
	/// forced on if the flag is now true.
	/// </summary>
	private void OnIsLimitedRiskAccountEagerValueSourceInvalidated()
	{
		_isStopLossSwitchEnabled.Refresh();
		TrySetStopLossAndGslSwitches();
	}

	/// <summary>
	/// This only ever turns the switches on. A flag that goes false leaves them as the user set
	/// them.
	/// </summary>
	private void TrySetStopLossAndGslSwitches()
	{
		if (_isLimitedRiskAccountEagerValueSource.Value)
		{
			IsStopLossChecked = true;
			IsGuaranteedStopLossChecked = true;
		}
	}

	/// <summary>
	/// The popup receives the current price and the target's reference price, and the reference
	/// price is null when no target is selected.
	/// </summary>
	private void OnTakeProfitWarningIconClicked()
	{
		_popupService.ShowTakeProfitPopup(_takeProfit.Value, SelectedTarget?.TargetPrice);
	}

	private void OnStopLossWarningIconClicked()
	{
		_popupService.ShowStopLossPopup(IsGuaranteedStopLossChecked, _stopLossOrGsl.Value, SelectedTarget?.Pivot);
	}

	/// <summary>
	/// In point mode a charge of 5 becomes "5" followed by the lower-cased points word. Otherwise
	/// the percent helper formats the charge. The result fills the ExtraSpread format string.
	/// </summary>
	private string CalculateGuaranteedStopLossSubtitle()
	{
		var percentStr = SymbolModel.DistanceType == SymbolDistanceType.DistanceInPoints
			? $"{SymbolModel.GuaranteedCharge} {MobileStrings.Points.ToLower()}"
			: PercentFormatHelper.PercentToString(SymbolModel.GuaranteedCharge);
		return string.Format(MobileStrings.ExtraSpread_PlusMinus_0, percentStr);
	}

	/// <summary>
	/// With no price the title is an empty string. Otherwise the price is formatted with the
	/// symbol's digit info.
	/// </summary>
	private string CalculateStopLossTitle()
	{
		if (_stopLossOrGsl.Value is not { } stopLoss)
		{
			return string.Empty;
		}

		var priceStr = SymbolModel.DigitsInfo.FormatPrice(stopLoss);
		return string.Format(MobileStrings.Targets_SetStopLossAt_0, priceStr);
	}

	private string CalculateTakeProfitTitle()
	{
		if (_takeProfit.Value is not { } takeProfit)
		{
			return string.Empty;
		}

		var priceStr = SymbolModel.DigitsInfo.FormatPrice(takeProfit);
		return string.Format(MobileStrings.Targets_SetTakeProfitAt_0, priceStr);
	}

	/// <summary>
	/// The subtitle source is chosen by the same switch as CalculateStopLossOrGsl, so the subtitle
	/// matches the price shown.
	/// </summary>
	private string CalculateStopLossSubtitle() => IsGuaranteedStopLossChecked
		? _guaranteedStopLossSubtitleValueSource.Value
		: _stopLossSubtitleValueSource.Value;

	/// <summary>
	/// When the target is cleared, the trade side keeps its last value and only the dependent
	/// fields are refreshed.
	/// </summary>
	private void OnTargetChanged()
	{
		if (SelectedTarget is not null)
			_tradeSideContext.Value = SelectedTarget.TradeSide;
		_stopLossOrGsl.Refresh();
		_takeProfit.Refresh();
		_isCorrectedStopLoss.Refresh();
		_isCorrectedTakeProfit.Refresh();
	}

	/// <summary>
	/// Handlers are removed before anything is disposed, so no callback can reach a disposed
	/// source. The limited-risk source is injected and shared, so it is only unsubscribed here and
	/// not disposed.
	/// </summary>
	public void Dispose()
	{
		_targetContext.Changed -= OnTargetChanged;
		_stopLossSubtitleValueSource.Invalidated -= OnStopLossSubtitleValueSourceInvalidated;
		_takeProfitValueSource.Invalidated -= OnTakeProfitValueSourceInvalidated;
		_guaranteedStopLossValueSource.Invalidated -= OnGuaranteedStopLossValueSourceInvalidated;
		_stopLossValueSource.Invalidated -= OnStopLossValueSourceInvalidated;
		_stopLossSubtitleValueSource.Invalidated -= OnStopLossSubtitleValueSourceInvalidated;
		_takeProfitSubtitleValueSource.Invalidated -= OnTakeProfitSubtitleValueSourceInvalidated;
		_guaranteedStopLossSubtitleValueSource.Invalidated -= OnGuaranteedStopLossSubtitleValueSourceInvalidated;
		_guaranteedStopLossStateValueSource.Invalidated -= OnGuaranteedStopLossStateValueSourceInvalidated;
		_isLimitedRiskAccountEagerValueSource.Invalidated -= OnIsLimitedRiskAccountEagerValueSourceInvalidated;
		
		_isGuaranteedStopLossAllowedValueSource.Dispose();
		_takeProfitValueSource.Dispose();
		_takeProfitSubtitleValueSource.Dispose();
		_guaranteedStopLossValueSource.Dispose();
		_guaranteedStopLossSubtitleValueSource.Dispose();
		_stopLossValueSource.Dispose();
		GuaranteedStopLossStateViewModel.Dispose();
		_isStopLossChecked.Dispose();
		_isTakeProfitChecked.Dispose();
		_isGuaranteedStopLossChecked.Dispose();
		_stopLossSubtitleValueSource.Dispose();
		StopLossWarningCommand.Dispose();
		TakeProfitWarningCommand.Dispose();
	}
}
