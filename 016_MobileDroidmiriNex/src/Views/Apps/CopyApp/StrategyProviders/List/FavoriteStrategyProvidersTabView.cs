/*
 * Shows the favorite strategy providers tab. The same StrategyProviders collection feeds two
 * recycler views, a list and a card grid, and IsViewModeUseCard picks which one is visible. A
 * collapsible search panel two-way binds its filter text to the search view model. Showing the
 * panel focuses the field and opens the keyboard; hiding it closes the keyboard. Helper behaviours
 * are attached in OnLayoutCreated and disposed in OnLayoutDestroy, so they live exactly as long as
 * the inflated layout.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Behaviors;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using IDisposable = System.IDisposable;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FavoriteStrategyProvidersTabView : TabFragment<IFavoriteStrategyProvidersTabViewModel>
    {
        #region Fields

        /// <summary>
        /// Handles returned by the behaviour Attach calls. They are disposed together in
        /// OnLayoutDestroy to detach the behaviours from the views.
        /// </summary>
        private IDisposable _cardViewResetPositionOnItemsChangedBehavior;

        private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;

        private IDisposable _listViewResetPositionOnItemsChangedBehavior;

        #endregion

        #region Properties

        protected override int LayoutId => Resource.Layout.FavoriteStrategyProvidersTabView;

        private AppCompatTextView NoStrategiesFoundTextView => FindViewById<AppCompatTextView>(Resource.Id.NoStrategiesFoundTextView);

        private DecoratedRecyclerView StrategyProvidersListView => FindViewById<DecoratedRecyclerView>(Resource.Id.StrategyProvidersListView);

        private DecoratedRecyclerView StrategyProvidersCardsView => FindViewById<DecoratedRecyclerView>(Resource.Id.CardsRecyclerView);

        private DecoratedEditText FilterTextView => FindViewById<DecoratedEditText>(Resource.Id.FilterTextView);

        private LinearLayout SearchPanelView => FindViewById<LinearLayout>(Resource.Id.CollapsibleSearchPanelView);

        private ImageView CancelSearchImage => FindViewById<ImageView>(Resource.Id.CancelSearchImage);

        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.SmallProgressBar);

        #endregion

        #region Methods

        /// <summary>
        /// Sets both recycler visibilities from the view model before binding starts. This way the
        /// right one, list or cards, is already showing before the visibility bindings apply. When
        /// IsViewModeUseCard is true, the list is inverted to hidden and the cards are shown.
        /// </summary>
        public override bool Prebind(IFavoriteStrategyProvidersTabViewModel viewModel)
        {
            StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
            StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();
            
            return base.Prebind(viewModel);
        }
        
        /// <summary>
        /// Hooks run in this order: the base creates the layout, then the filter-visibility handler
        /// is subscribed, then each recycler gets a reset-position behaviour.
        /// </summary>
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            FilterTextView.ParentViewVisibilityChanged += OnFilterTextViewParentViewVisibilityChanged;
            _listViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersListView);
            _cardViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersCardsView);
            // DataContext is read through a lambda, so the behaviour gets the view model type
            // current at call time, or null if there is no context.
            _fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(() => DataContext?.GetType(), NoStrategiesFoundTextView);
        }

        /// <summary>
        /// Undoes every step of OnLayoutCreated before the base tears down the layout. Skipping the
        /// unsubscribe or the disposals would leave handlers tied to views that are gone.
        /// </summary>
        protected override void OnLayoutDestroy()
        {
            FilterTextView.ParentViewVisibilityChanged -= OnFilterTextViewParentViewVisibilityChanged;
            _listViewResetPositionOnItemsChangedBehavior.Dispose();
            _cardViewResetPositionOnItemsChangedBehavior.Dispose();
            _fixNoItemsTextViewOnKeyboardShownBehaviour.Dispose();
            
            base.OnLayoutDestroy();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
         
            NoStrategiesFoundTextView.Text = MobileStrings.TapOnTheStarIconToAddStrategyToFavorites;
        }
        
        /// <summary>
        /// Keeps the keyboard in step with the search panel. Visible takes focus and shows the
        /// keyboard. Any other state, Invisible or Gone, hides it.
        /// </summary>
        private void OnFilterTextViewParentViewVisibilityChanged(ViewStates visibility)
        {
            if (visibility == ViewStates.Visible)
            {
                FilterTextView.SetFocusAndShowKeyboard();
            }
            else
            {
                FilterTextView.HideKeyboard();
            }
        }
        
        /// <summary>
        /// View-holder creators are set on both recyclers before their ItemsSource bindings are
        /// declared. List rows and cards each get their favorites holder, and both share the same
        /// footer holder.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFavoriteStrategyProvidersTabViewModel>, IFavoriteStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            StrategyProvidersListView
                .SetViewHolderCreator((itemView, context) => new FavoriteStrategyProviderListItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            StrategyProvidersCardsView
                .SetViewHolderCreator((itemView, context) => new FavoriteStrategyProviderCardItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));
            
            bindingSet.BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders);
            bindingSet.BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders);
            bindingSet.BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);
            
            // TwoWay sends typed filter text back to SearchText as well as showing changes made by
            // the view model. The cancel image runs HideFilterCommand, and IsSearchVisible drives
            // the panel.
            bindingSet.BindText(FilterTextView, vm => vm.SearchViewModel.SearchText, null, null, MvxBindingMode.TwoWay)
                .BindClick(CancelSearchImage, vm => vm.SearchViewModel.HideFilterCommand)
                .BindVisibility(SearchPanelView, vm => vm.SearchViewModel.IsSearchVisible);
            bindingSet.BindVisibility(SmallProgressBar, vm => vm.IsLoading);
            bindingSet.BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders);
            bindingSet.BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders);
        }
        
        #endregion
    }
}
