/*
 * Contract that pairs a size view model with its display name and a size kind description, with
 * validation and change notification.
 */
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    public interface ISizeViewModelWithDescription : IMvxViewModel, IViewModelWithValidation, INotifyPropertyChanged
    {
        ISizeViewModel SizeViewModel { get; }

        string SizeName { get; }

        string SizeKindDescription { get; }
    }
}
