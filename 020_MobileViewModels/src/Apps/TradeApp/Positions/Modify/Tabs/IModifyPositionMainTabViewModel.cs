/*
 * Describes the main modify tab for a position. It offers modify, double, reverse and close
 * commands, a trade direction, a size view model with a description, and the position context and
 * symbol info view models. A modify message and a sticky button with a title, subtitle and state
 * make up the bottom action display. Validation, analytics id and title come from its base
 * interfaces.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    using System.ComponentModel;
    using Analytic;
    using Commands;
    using Orders.Controls.LabelSize;
    using Common.Domain;
    using Common.ViewModels.Orders.Modify.Position;
    using Common.ViewModels.Threading;
    using MvvmCross.Core.ViewModels;
    using Symbols.Info;
    using Mobile.ViewModels.Tabs;
    using Validation;

    public interface IModifyPositionMainTabViewModel : IModifyPositionTabViewModel, ITabViewModel, IMvxViewModel, IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IAnalyticIdProvider, ITitleProvider, IViewModelWithValidation, ITabViewModelWithActiveState
    {
        IMobileCommand ModifyCommand { get; }
        IMobileCommand DoubleCommand { get; }
        IMobileCommand ReverseCommand  { get; }
        IMobileCommand CloseCommand { get; }
        ISymbolInfoViewModelPerLifetimeScope SymbolInfoViewModel { get; }
        IPositionContextViewModel PositionViewModel { get; }
        /// <summary>
        /// The only settable member of this contract. Every other property is read-only.
        /// </summary>
        TradeSide Direction { get; set; }
        string ModifyMessage { get; }
        string StickyButtonTitle { get; }
        string StickyButtonSubtitle { get; }
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }
        StickyButtonState StickyButtonState { get; }
    }
}
