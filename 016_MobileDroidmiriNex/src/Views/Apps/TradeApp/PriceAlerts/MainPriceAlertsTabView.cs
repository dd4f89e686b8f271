/*
 * Builds the Android price-alert list tabs: one tab for all alerts and one for a single symbol.
 * Both share a generic fragment base that fills a decorated recycler view with a header, one row
 * per alert and a footer. The base registers three view-holder factories. It then binds the tab
 * view model as the header and footer context and its Items as the rows, so each holder's bindings
 * resolve against a different object. Rows bind alert fields and a per-alert cancel command, and
 * the footer binds a cancel-all command against the whole tab view model.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// Adds nothing to the base; the view model type argument alone makes this the all-alerts tab.
    /// </summary>
    public class MainPriceAlertsTabView : PriceAlertsTabViewBase<MainPriceAlertsTabViewModel>
    {
    }
    
    /// <summary>
    /// Same layout and bindings as the main tab, bound to the symbol-scoped view model instead.
    /// </summary>
    public class SymbolPriceAlertsTabView : PriceAlertsTabViewBase<SymbolPriceAlertsTabViewModel>
    {
    }

    /// <summary>
    /// One row per alert; its binding source is a single element of the tab view model's Items.
    /// </summary>
    public class PriceAlertsRecyclerViewHolder : BaseRecyclerViewHolder<IPriceAlertViewModel>
    {
        public PriceAlertsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPriceAlertViewModel>, IPriceAlertViewModel> bindingSet)
        {
            var symbolTextView = view.FindViewById<TextView>(Resource.Id.SymbolNameTextView);
            bindingSet.BindText(symbolTextView, vm => vm.SymbolName);
            var conditionTextView = view.FindViewById<TextView>(Resource.Id.ConditionTextView);
            bindingSet.BindText(conditionTextView, vm => vm.ConditionString);
            var priceTextView = view.FindViewById<TextView>(Resource.Id.PriceTextView);
            bindingSet.BindText(priceTextView, vm => vm.PriceString);
            var symbolImageView = view.FindViewById<ImageView>(Resource.Id.StatusImageView);
            // The status icon follows SymbolStatus.Value.SymbolState, which the converter turns
            // into a drawable resource id for the image view.
            bindingSet.BindImageResourceFromId(symbolImageView, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance);
            var cancelButton = view.FindViewById<ImageView>(Resource.Id.CloseButtonImageView);
            // The close icon cancels only this row's alert, while the footer button cancels all of
            // them.
            bindingSet.BindClick(cancelButton, vm => vm.CancelPriceAlertCommand);
        }
    }

    public class PriceAlertsFooterRecyclerViewHolder : BaseRecyclerViewHolder<PriceAlertsTabViewModelBase>
    {
        public PriceAlertsFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Looked up again on every access, so CreateBindings and Localize each find the button in
        /// the item view on their own.
        /// </summary>
        Button CancelAllButton => FindViewById<Button>(Resource.Id.CancelAllButton);

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<PriceAlertsTabViewModelBase>,
                PriceAlertsTabViewModelBase> bindingSet)
        {
            // The visibility binding targets the whole footer view rather than just the button, so
            // when IsCancelAllVisible is false the footer becomes Gone and takes no space in the
            // list.
            bindingSet.BindClick(CancelAllButton, vm => vm.CancelAllCommand).BindVisibility(view, vm => vm.IsCancelAllVisible, VisibilityConverter.TrueToVisibleFalseToGoneConverter);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The button label is set directly from localized strings, not through a binding.
            CancelAllButton.Text = MobileStrings.CancelAll;
        }
    }

    /// <summary>
    /// Has no view model bindings; it only fills in the column titles when localized.
    /// </summary>
    public class PriceAlertsHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public PriceAlertsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Resolved from the root resolver each time the header is localized; the provider
            // supplies the symbol column title, while the condition and price titles come from the
            // shared localized strings.
            var stringsProvider = Mobile.Domain.Application.RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>();

            view.FindViewById<TextView>(Resource.Id.ColumnHeaderSymbol).Text = stringsProvider.Symbol;
            view.FindViewById<TextView>(Resource.Id.ColumnHeaderCondition).Text = MobileStrings.PriceAlerts_Condition;
            view.FindViewById<TextView>(Resource.Id.ColumnHeaderPrice).Text = MobileStrings.Price;
        }
    }
    
    /// <summary>
    /// TViewModel must be a class implementing IPriceAlertsTabViewModel, which supplies the Items
    /// and LoadingStatusViewModel bound below.
    /// </summary>
    public abstract class PriceAlertsTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, IPriceAlertsTabViewModel
    {
        protected override int LayoutId => Resource.Layout.PriceAlertsTabViewBase;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            // The base fragment's bindings are created first, then the list is wired up.
            base.CreateBindings(view, bindingSet);
            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.PriceAlertsListView);
            // Registers one holder factory per list section: header, footer and alert row.
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new PriceAlertsHeaderRecyclerViewHolder(itemView, context));
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new PriceAlertsFooterRecyclerViewHolder(itemView, context));
            recyclerView.SetViewHolderCreator((itemView, context) => new PriceAlertsRecyclerViewHolder(itemView, context));

            // The header and footer both take the tab view model itself as context, which is how
            // the footer reaches CancelAllCommand and IsCancelAllVisible, while rows get the
            // elements of Items.
            bindingSet
                .BindHeaderContext(recyclerView, vm => vm)
                .BindItemsSource(recyclerView, vm => vm.Items)
                .BindFooterContext(recyclerView, vm => vm);
            
            // The progress bar is shown while LoadingStatusViewModel.IsLoading is true.
            bindingSet.BindVisibility(
                view.FindViewById(Resource.Id.ProgressBar),
                vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
