/*
 * Market range editor for quick trade settings, checked by the shared market range validator and
 * bounded from zero up to MaxValue.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Settings.QuickTrade.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
	[Export(InstanceKind.PerDependency, typeof(IQuickTradeMarketRangeViewModel))]
    public class QuickTradeMarketRangeViewModel : MarketRangeViewModelBase, IQuickTradeMarketRangeViewModel
    {
	    public QuickTradeMarketRangeViewModel(QuickTradeMarketRangeMemento memento)
		    : base(memento, QuickTradeMarketRangeViewModelValidator.Instance)
	    {
	    }

	    /// <summary>
	    /// 2147483647 / 10^6 = 2147.483647, truncated to 2147, so the value times 10^6 stays within
	    /// int range as the validator requires.
	    /// </summary>
	    public override decimal MaxValue => decimal.Truncate(int.MaxValue / (decimal) Math.Pow(10, 6));
	    public override decimal MinValue => decimal.Zero;
    }
}
