/*
 * Base contract for detail rows that refresh through UpdateValue; the header variant adds a header
 * string.
 */
using Common.ViewModels.Threading;

using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Details
{
    public interface IInfoItemViewModel : IViewModelWithRaisePropertyChanged
    {
        void UpdateValue();
    }

    public interface IInfoItemViewModelWithHeader : IInfoItemViewModel
    {
        string Header { get; }
    }
}
