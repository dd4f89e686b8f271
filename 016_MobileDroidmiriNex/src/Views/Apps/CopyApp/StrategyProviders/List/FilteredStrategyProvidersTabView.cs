/*
 * Shows one tab of strategy providers either as a list or as cards, chosen by the view model's
 * IsViewModeUseCard, together with a filter box, a loading indicator and a "no strategies found"
 * message. Prebind sets which of the two recycler views is visible before any binding exists, and
 * CreateBindings then keeps visibility, items, footer and paging in sync with the view model.
 * OnLayoutCreated attaches the keyboard margin behaviour and the filter event handlers, and
 * OnLayoutDestroy releases the same three. The empty-state text is recomputed after localization
 * and on every filter text change.
 */
using System;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FilteredStrategyProvidersTabView : TabFragment<IFilteredStrategyProvidersTabViewModel>
    {
        /// <summary>
        /// Handle returned by FixNoItemsTextViewOnKeyboardShownBehaviour.Attach; disposing it in
        /// OnLayoutDestroy is what unsubscribes the behaviour from keyboard events.
        /// </summary>
        private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;

        /// <summary>
        /// These view properties call FindViewById on every access, so they only return the views
        /// while the inflated layout exists.
        /// </summary>
        private AppCompatTextView NoStrategiesFoundTextView =>
            FindViewById<AppCompatTextView>(Resource.Id.NoStrategiesFoundTextView);

        protected override int LayoutId => Resource.Layout.fragment_strategy_providers_tab;

        private DecoratedRecyclerView StrategyProvidersListView =>
            FindViewById<DecoratedRecyclerView>(Resource.Id.StrategyProvidersListView);

        private DecoratedRecyclerView StrategyProvidersCardsView =>
            FindViewById<DecoratedRecyclerView>(Resource.Id.StrategyProvidersCardsView);

        private DecoratedEditText FilterTextView => FindViewById<DecoratedEditText>(Resource.Id.FilterTextView);

        private LinearLayout SearchPanelView => FindViewById<LinearLayout>(Resource.Id.SearchPanelView);

        private ImageView CancelSearchImage => FindViewById<ImageView>(Resource.Id.CancelSearchImage);

        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.SmallProgressBar);

        public override bool Prebind(IFilteredStrategyProvidersTabViewModel viewModel)
        {
            // The list takes the inverted flag and the cards the plain one, so exactly one is
            // visible: IsViewModeUseCard true hides the list and shows the cards, false does the
            // opposite.
            StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
            StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();

            return base.Prebind(viewModel);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The lambda reads DataContext at each keyboard event instead of capturing a type now,
            // so it follows whatever view model is bound later; with no DataContext it yields
            // null.
            _fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(() => DataContext?.GetType(), NoStrategiesFoundTextView);
            FilterTextView.ParentViewVisibilityChanged += OnFilterTextViewParentViewVisibilityChanged;
            // Each change to the filter text, whether typed or pushed by the two-way binding,
            // re-picks the empty-state wording.
            FilterTextView.TextChanged += OnFilterTextChanged;
        }

        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            UpdateNoStrategiesFoundText();
        }

        protected override void OnLayoutDestroy()
        {
            // Detaches exactly what OnLayoutCreated attached, before the base teardown, so no
            // handler keeps this fragment's views alive or runs against a destroyed layout.
            FilterTextView.ParentViewVisibilityChanged -= OnFilterTextViewParentViewVisibilityChanged;
            FilterTextView.TextChanged -= OnFilterTextChanged;
            _fixNoItemsTextViewOnKeyboardShownBehaviour.Dispose();
            base.OnLayoutDestroy();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            UpdateNoStrategiesFoundText();
        }

        /// <summary>
        /// Only the wording is chosen here; whether the text is shown at all comes from the
        /// IsNoStrategiesFoundTextVisible binding.
        /// </summary>
        private void UpdateNoStrategiesFoundText()
        {
            // An empty or null filter gives
            // StrategyProvidersTabView_NoStrategiesFoundPleaseAdjust, and any typed filter gives
            // StrategyProvidersTabView_NoStrategiesFound.
            NoStrategiesFoundTextView.Text =
                FilterTextView.Text.IsNullOrEmpty()
                    ? MobileStrings.StrategyProvidersTabView_NoStrategiesFoundPleaseAdjust
                    : MobileStrings.StrategyProvidersTabView_NoStrategiesFound;
        }

        private void OnFilterTextViewParentViewVisibilityChanged(ViewStates visibility)
        {
            // Visible gives the filter box focus and opens the keyboard; any other state,
            // including Invisible and Gone, hides the keyboard.
            if (visibility == ViewStates.Visible)
            {
                FilterTextView.SetFocusAndShowKeyboard();
            }
            else
            {
                FilterTextView.HideKeyboard();
            }
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFilteredStrategyProvidersTabViewModel>, IFilteredStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The two recycler views use different item holders but share the same footer holder
            // type.
            StrategyProvidersListView.SetViewHolderCreator((itemView, context) => new StrategyProviderListItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            StrategyProvidersCardsView.SetViewHolderCreator((itemView, context) => new StrategyProviderCardItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            // The list view shows when IsViewModeUseCard is false; reaching its bottom executes
            // ShowMoreCommand through the ScrolledToBottomBinding target.
            bindingSet
                .BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersListView, vm => vm.FooterViewModel)
                .Bind(StrategyProvidersListView).ForTargetBindingFactory(v => new ScrolledToBottomBinding(v)).To(vm => vm.ShowMoreCommand);

            bindingSet
                .BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersCardsView, vm => vm.FooterViewModel)
                .Bind(StrategyProvidersCardsView).ForTargetBindingFactory(v => new ScrolledToBottomBinding(v)).To(vm => vm.ShowMoreCommand);

            bindingSet.BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);

            // Two-way text binding: typing updates SearchViewModel.SearchText, and changes to
            // SearchText rewrite the box, which also fires OnFilterTextChanged.
            bindingSet.BindText(
                    FilterTextView,
                    vm => vm.SearchViewModel.SearchText,
                    null,
                    null,
                    MvxBindingMode.TwoWay)
                .BindClick(
                CancelSearchImage,
                vm => vm.SearchViewModel.HideFilterCommand);

            bindingSet.BindVisibility(
                SearchPanelView,
                vm => vm.SearchViewModel.IsSearchVisible);

            // The small progress bar is shown only while LoadingStatusViewModel.IsLoading is true.
            bindingSet.BindVisibility(
                SmallProgressBar,
                vm => vm.LoadingStatusViewModel.IsLoading);

            bindingSet
                .BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersListView, vm => vm.FooterViewModel)
                .Bind(StrategyProvidersListView).ForTargetBindingFactory(v => new ScrolledToBottomBinding(v)).To(vm => vm.ShowMoreCommand);

            bindingSet
                .BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersCardsView, vm => vm.FooterViewModel)
                .Bind(StrategyProvidersCardsView).ForTargetBindingFactory(v => new ScrolledToBottomBinding(v)).To(vm => vm.ShowMoreCommand);
        }
    }
}
