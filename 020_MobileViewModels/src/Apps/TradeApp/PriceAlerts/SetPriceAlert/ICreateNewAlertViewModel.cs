/*
 * Describes the full-screen create-alert view, which wraps the content view model and exposes a
 * loading flag.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    using System.ComponentModel;
    using Analytic;
    using MvvmCross.Core.ViewModels;
    using Navigation;

    public interface ICreateNewAlertViewModel: IFullScreenViewModel, IAnalyticIdProvider, IMvxViewModel, INotifyPropertyChanged, ITitleProvider
    {
        ICreateNewAlertContentViewModel ContentViewModel { get; }
        bool IsLoading { get; }
    }
}
