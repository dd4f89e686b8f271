/*
 * Contract for one tab: an MvvmCross view model with a title, an analytic id, an info message and
 * its own list of toolbar items.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.TabToolbarItems;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Tabs
{
    public interface ITabViewModel : IMvxViewModel, IViewModelWithRaisePropertyChanged, IAnalyticIdProvider, ITitleProvider
    {
        string TabInfoMessage {get;}
        List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}
