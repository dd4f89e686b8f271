/*
 * Describes the protect tab for editing a position's stop loss and take profit, each through its
 * own view model, with a plain decimal entry price and a modify command that has a sticky button
 * state. It uses the same symbol info type as the main tab. Unlike the main tab, it does not
 * extend ITabViewModelWithActiveState and has no position context.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    using Analytic;
    using Common.ViewModels.Orders.Modify.Position;
    using Common.ViewModels.Threading;
    using Controls.Protections;
    using MvvmCross.Core.ViewModels;
    using Symbols.Info;
    using System.ComponentModel;
    using Commands;
    using Mobile.ViewModels.Tabs;
    using Validation;

    public interface IModifyPositionProtectTabViewModel : IModifyPositionTabViewModel, ITabViewModel, IMvxViewModel, IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IAnalyticIdProvider, ITitleProvider, IViewModelWithValidation
    {
        ISymbolInfoViewModelPerLifetimeScope SymbolInfoViewModel { get; }
        decimal EntryPrice { get; }
        IModifyPositionStopLossViewModel StopLossViewModel { get; }
        IModifyPositionTakeProfitViewModel TakeProfitViewModel { get; }
        IMobileCommand ModifyCommand { get; }
        StickyButtonState StickyButtonState { get; }
    }
}
