/*
 * Describes the content of the create-alert screen: a symbol selector with quotes, a settable spot
 * price type and condition type, a comment and a popup flag. Pip size, spot price and digits info
 * are read-only, and digits info comes as a thread-safe value source. Alert creation runs through
 * a navigation command, and validation comes from IViewModelWithValidation.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    using System.ComponentModel;
    using Commands;
    using Common.Domain;
    using Common.Domain.CId.EmailAlerts.PriceAlerts;
    using Common.Domain.Symbols;
    using MvvmCross.Core.ViewModels;
    using SymbolSelector;
    using Mobile.ViewModels.ValueSources.Threading;
    using Validation;

    public interface ICreateNewAlertContentViewModel:
        IViewModelWithValidation, IMvxViewModel, INotifyPropertyChanged
    {
        ISymbolSelectorViewModelWithQuotes SymbolSelectorViewModel { get; }
        SpotPriceType SpotPriceType { get; set; }
        decimal PipSize { get; }
        ConditionType ConditionType { get; set; }
        decimal SpotPrice { get; }
        bool ShowPopup { get; set; }
        string Comment { get; set; }

        INavigationCommand CreateAlertCommand { get; }
        IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
    }
}
