/*
 * Overlay drawn over a strategy-provider list item, shown only while
 * MainDetailsViewModel.IsDeleted is true, with a message and an optional remove-from-list button
 * bound to ToggleIsFavoriteStatusCommand. The button stays hidden unless ShowRemoveButton is
 * called. Because that call can come before the layout is inflated, the request is kept in a field
 * and applied again in OnLayoutReady.
 */
using MvvmCross.Binding.BindingContext;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Container;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// The Java name lets Android layouts inflate this view by that name.
    /// </summary>
    [Register("mirinex.StrategyProviderListItemDeletedOverlay")]
    public class StrategyProviderListItemDeletedOverlay : BindableConstraintView<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel>
    {
        private bool _shouldShowRemoveButton;

        public StrategyProviderListItemDeletedOverlay(Context context) : base(context)
        {
        }

        public StrategyProviderListItemDeletedOverlay(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.view_strategy_provider_list_item_deleted_overlay;

        private TextView DeletedOverlayText => FindViewById<TextView>(Resource.Id.DeletedOverlayText);

        private Button RemoveFromFavoritesButton => FindViewById<Button>(Resource.Id.RemoveFromFavoritesButton);

        /// <summary>
        /// Only ever turns the button on; nothing in this class hides it again once requested.
        /// </summary>
        public void ShowRemoveButton()
        {
            _shouldShowRemoveButton = true;
            // The button may not be inflated yet; the stored flag covers that case when
            // OnLayoutReady runs.
            if (RemoveFromFavoritesButton != null)
            {
                RemoveFromFavoritesButton.Visibility = true.ToViewState();
            }
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            RemoveFromFavoritesButton.Visibility = _shouldShowRemoveButton.ToViewState();
            this.SetBackgroundColor(Resource.Color.turquoise_light2_turquoise_dark4.ColorFromResourceId());
            // A clickable view consumes touches, so taps on the overlay do not reach the list item
            // beneath it.
            Clickable = true;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindVisibility(
                    this,
                    vm => vm.MainDetailsViewModel.IsDeleted)
                .BindClick(
                    RemoveFromFavoritesButton,
                    vm => vm.ToggleIsFavoriteStatusCommand);
        }

        protected override void Localize()
        {
            base.Localize();

            DeletedOverlayText.Text = Mobile.LocalizedStrings.MobileStrings.TheStrategyWasRemovedByProvider;
            RemoveFromFavoritesButton.Text = Mobile.LocalizedStrings.MobileStrings.RemoveFromList;
        }
    }
}
