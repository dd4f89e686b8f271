/*
 * Footer row at the end of the strategy providers list. Its progress bar is shown only while the
 * footer view model reports that more items can be loaded.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;

/// <summary>
/// Holder bound to an IStrategyProvidersTabFooterViewModel.
/// </summary>
public class
    StrategyProvidersTabFooterRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProvidersTabFooterViewModel>
{
    private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.ProgressBar);

    public StrategyProvidersTabFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProvidersTabFooterViewModel>, IStrategyProvidersTabFooterViewModel> bindingSet)
    {
        // Keeps the base class bindings before adding the CanLoadMore visibility binding.
        base.CreateBindings(view, bindingSet);
        bindingSet.BindVisibility(ProgressBar, vm => vm.CanLoadMore);
    }
}
