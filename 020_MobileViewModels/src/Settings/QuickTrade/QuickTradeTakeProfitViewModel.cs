/*
 * Take profit editor for quick trade settings. It seeds its enabled flag from the take profit
 * settings service and writes every later change back, after letting the base protection editor
 * react first.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
	[Export(InstanceKind.PerDependency, typeof(IQuickTradeTakeProfitViewModel))]
    public class QuickTradeTakeProfitViewModel : QuickTradeProtectionViewModel, IQuickTradeTakeProfitViewModel
    {
	    private readonly IQuickTradeTakeProfitSettingsService _quickTradeTakeProfitSettingsService;
	    public QuickTradeTakeProfitViewModel(IQuickTradeTakeProfitViewModelValidator validator, IQuickTradeTakeProfitSettingsService quickTradeTakeProfitSettingsService)
		    : base(validator, quickTradeTakeProfitSettingsService, MobileConstants.MaximumPipsForTakeProfit, Constants.MinimumPipsForTakeProfit)
	    {
		    _quickTradeTakeProfitSettingsService = quickTradeTakeProfitSettingsService;
		    // Assigned after the service field, so the change handler has a service to write to if
		    // this assignment triggers it.
		    IsEnabled = _quickTradeTakeProfitSettingsService.IsEnabled;
	    }

	    protected override void OnIsEnabledChanged()
	    {
		    base.OnIsEnabledChanged();
		    _quickTradeTakeProfitSettingsService.IsEnabled = IsEnabled;
	    }
    }
}
