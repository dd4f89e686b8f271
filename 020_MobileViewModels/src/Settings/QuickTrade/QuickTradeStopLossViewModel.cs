/*
 * Stop loss editor for quick trade settings that adds a trailing flag and an order trigger method
 * to the shared protection editor. Every local value is seeded from the stop loss settings service
 * at construction, and each later change is written straight back to it. The service therefore
 * holds the stored state and this class only mirrors it. The injected validator checks the pips
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Trading.Protection;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Validation;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Settings.QuickTrade
{
	[Export(InstanceKind.PerDependency, typeof(IQuickTradeStopLossViewModel))]
    public class QuickTradeStopLossViewModel : QuickTradeProtectionViewModel, IQuickTradeStopLossViewModel
    {
	    private readonly IMobileThreadSafeField<bool> _isTrailingStopLoss;
	    private readonly IQuickTradeStopLossSettingsService _quickTradeStopLossSettingsService;
	    private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> _selectedTriggerMethod;
	    /// <summary>
	    /// The options the picker offers; SelectedTriggerMethod is one of these instances because
	    /// the constructor looks it up by value.
	    /// </summary>
	    public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; } = OrderTriggerMethods.All;

	    public QuickTradeStopLossViewModel(IQuickTradeStopLossViewModelValidator validator, IQuickTradeStopLossSettingsService quickTradeStopLossSettingsService)
		    : base(validator, quickTradeStopLossSettingsService, Constants.MaximumPipsForStopLoss, MobileConstants.MinimumPipsForStopLoss)
	    {
		    _quickTradeStopLossSettingsService = quickTradeStopLossSettingsService;

		    _isTrailingStopLoss = MobileThreadSafeFields.CreateMutable(this, _quickTradeStopLossSettingsService.IsTrailingStopLoss, OnIsTrailingStopLossChanged);
		    // A null stored trigger method falls back to the enum's default value; First throws if
		    // no option carries that value.
		    _selectedTriggerMethod = MobileThreadSafeFields.CreateMutable(this, TriggerMethods.First(m => m.Value == _quickTradeStopLossSettingsService.TriggerMethod.GetValueOrDefault()), OnSelectedTriggerMethodChanged);
		    // Set after the service field is assigned, so a change handler fired by this
		    // assignment can already write back.
		    IsEnabled = _quickTradeStopLossSettingsService.IsEnabled;
	    }

	    public bool IsTrailingStopLoss
	    {
		    get => _isTrailingStopLoss.Get();
		    set => _isTrailingStopLoss.Set(value);
	    }

	    public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
	    {
		    get => _selectedTriggerMethod.Get();
		    set => _selectedTriggerMethod.Set(value);
	    }

	    private void OnIsTrailingStopLossChanged(bool latestValue)
	    {
		    _quickTradeStopLossSettingsService.IsTrailingStopLoss = latestValue;
	    }

	    private void OnSelectedTriggerMethodChanged(IListOptionViewModelWithValue<OrderTriggerMethod> latestValue)
	    {
		    _quickTradeStopLossSettingsService.TriggerMethod = latestValue.Value;
	    }

	    protected override void OnIsEnabledChanged()
	    {
		    _quickTradeStopLossSettingsService.IsEnabled = IsEnabled;
	    }
	    public override void Dispose()
	    {
		    // Disposes only the two fields created here; the base handles the rest.
		    _isTrailingStopLoss.Dispose();
		    _selectedTriggerMethod.Dispose();
		    base.Dispose();
	    }
    }
}
