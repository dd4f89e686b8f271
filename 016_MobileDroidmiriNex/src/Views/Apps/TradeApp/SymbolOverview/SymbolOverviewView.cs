/*
 * Full-screen tabbed fragment for a symbol overview. The base class drives the tabs, the ribbon,
 * the pager and the progress bar through the resource ids overridden below. This class adds one
 * thing: a status message view whose visibility and data context both come from the nested
 * SymbolStatusMessageViewModel.
 */
using MvvmCross.Binding.BindingContext;
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview
{
    public class SymbolOverviewView : BaseFullScreenTabbedFragment<SymbolOverviewViewModel>
    {
        protected override bool IsToolBarScrollable => true;
        protected override int LayoutId => Resource.Layout.symbol_overview_view;
        protected override int TabLayoutId => Resource.Id.tab_layout_view;
        protected override int RibbonViewId => Resource.Id.ribbon_view;
        protected override int DecoratedViewPager => Resource.Id.decorated_view_pager;
        /// <summary>
        /// Each of these ids must name a view inside the layout given by LayoutId, because the base
        /// class looks them up there.
        /// </summary>
        protected override int ProgressBarId => Resource.Id.progress_bar;
        
        protected override void CreateBindings(
            View view, MvxFluentBindingDescriptionSet<BaseFragment<SymbolOverviewViewModel>, SymbolOverviewViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Visibility is bound here and not inside the message view, because the message view
            // binds only its text. Hiding is therefore decided by the parent through
            // IsMessageVisible.
            bindingSet
                .BindVisibility(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel.IsMessageVisible)
                .BindDataContext(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel);
        }

        private SymbolStatusMessageView SymbolStatusMessageView => FindViewById<SymbolStatusMessageView>(Resource.Id.symbol_status_message_view);
    }
}
