/*
 * Shows one follower row: a copying status icon, the strategy provider name, equity text, all-time
 * ROI, and an action menu filled from ActionMenuItems. A tap on the row runs ShowDetailsCommand.
 * When the strategy provider has stopped or been deleted, the texts and the status icon are dimmed
 * through a shared opacity converter. Each time the row attaches to a window, the action menu
 * button's tap area is enlarged.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowerRecyclerViewHolder : BaseRecyclerViewHolder<IFollowerViewModel>
    {
        /// <summary>
        /// Amount handed to IncreaseTapableAreaForOnlyOneViewInParent for the action menu button;
        /// its unit is whatever that extension expects.
        /// </summary>
        private const int ActionMenuButtonExtraTapAreaInDiu = 15;
        
        public FollowerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IFollowerViewModel>, IFollowerViewModel> bindingSet)
        {
            bindingSet.BindImageResourceFromId(FollowerStatusImage, vm => vm.CopyingStatus, CopyingStatusToImageIdConverter.Instance)
                .BindText(StrategyNameTextView, vm => vm.StrategyProviderName)
                .BindText(EquityTextView, vm => vm.EquityText)
                .BindText(RoiTextView,
                    vm => vm.AllTimeRoiViewModel.Value,
                    StringFormatConverter.Instance, "{0:+0.00;-0.00;0.00}%")
                .BindTextColorResourceId(RoiTextView, vm => vm.AllTimeRoiViewModel.Value, EquityToColorConverter.Instance);

            // All four alpha bindings read the same StrategyProviderHasStoppedOrDeleted flag, so
            // the name, equity, ROI and status icon dim or restore together. The action menu and
            // the row click are not tied to it.
            bindingSet.BindProperty(StrategyNameTextView,
                    v => v.Alpha,
                    vm => vm.StrategyProviderHasStoppedOrDeleted,
                    BoolToHalfOpacityConverter.Instance)
                .BindProperty(EquityTextView,
                    v => v.Alpha,
                    vm => vm.StrategyProviderHasStoppedOrDeleted,
                    BoolToHalfOpacityConverter.Instance)
                .BindProperty(RoiTextView,
                    v => v.Alpha,
                    vm => vm.StrategyProviderHasStoppedOrDeleted,
                    BoolToHalfOpacityConverter.Instance)
                .BindProperty(FollowerStatusImage,
                    v => v.Alpha,
                    vm => vm.StrategyProviderHasStoppedOrDeleted,
                    BoolToHalfOpacityConverter.Instance)
                .BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.ActionMenuItems);

            bindingSet.BindClickWithoutCanExecuteSubscription(ItemView, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Runs after the base handling on every attach, and a recycled row can attach many
            // times.
            ActionMenuButton.IncreaseTapableAreaForOnlyOneViewInParent(ActionMenuButtonExtraTapAreaInDiu);
        }

        private ImageView FollowerStatusImage => FindViewById<ImageView>(Resource.Id.Follower_StatusImageView);
        private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.StrategyName_TextView);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.Follower_Equity_TextView);
        private TextView RoiTextView => FindViewById<TextView>(Resource.Id.Follower_Roi_TextView);
        private ActionMenuButton ActionMenuButton => FindViewById<ActionMenuButton>(Resource.Id.Follower_ActionMenuButton);
    }
}
