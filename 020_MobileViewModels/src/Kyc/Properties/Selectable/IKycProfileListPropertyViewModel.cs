/*
 * Contracts for list-choice properties. The base contract holds the options, the selected option
 * and that option's value as object. A covariant typed variant adds SelectedValue, and a third
 * variant adds a command that shows extra information.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    public interface IKycProfileListPropertyViewModel : IKycProfilePropertyViewModel
    {
        IEnumerable<IListOptionViewModel> Options { get; }
        IListOptionViewModel Selected { get; set; }
        object SelectedObject { get; }
    }

    public interface IKycProfileListPropertyViewModel<out TValue> : IKycProfileListPropertyViewModel
    {
        TValue SelectedValue { get; }
    }

    public interface IKycProfileListWithInfoPropertyViewModel : IKycProfileListPropertyViewModel
    {
        IMobileCommand ShowAdditionalInfoCommand { get; }
    }
}
