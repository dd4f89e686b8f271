/*
 * Renders one aggregated trading-notification card in a recycler list by binding its views to an
 * IAggregatedTradingNotificationViewModel. The card shows up to two summary rows, one for filled
 * orders and one for errors, and each row appears only when its flag is set. The caption and text
 * come from the group's first notification, and tapping the item runs the view model's
 * CloseCommand.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public class AggregatedTradingNotificationsRecyclerViewHolder : BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>
    {
        #region Constructors

        public AggregatedTradingNotificationsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Looks up each child view by resource id and registers a binding on the supplied set, so
        /// every view shown here follows the view model's properties rather than holding fixed
        /// values.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>, IAggregatedTradingNotificationViewModel> bindingSet)
        {
            var filledOrdersLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.FilledOrdersLinearLayout);
            // The row is collapsed (Gone, not merely hidden) when there are no filled orders, so
            // it takes no space in the card.
            bindingSet.BindVisibility(filledOrdersLinearLayout, vm => vm.HasSucceededOrders, VisibilityConverter.TrueToVisibleFalseToGoneConverter);

            var filledOrdersTextView = view.FindViewById<TextView>(Resource.Id.FilledOrdersTextView);
            // The count is not shown bare: StringFormatConverter gets the localized
            // TradingNotification_OrdersFilled string as its parameter and merges the count into
            // that text.
            bindingSet.BindText(filledOrdersTextView, vm => vm.SucceededOrdersCount, StringFormatConverter.Instance, MobileStrings.TradingNotification_OrdersFilled);

            var errorsOrdersLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.ErrorsOrdersLinearLayout);
            bindingSet.BindVisibility(errorsOrdersLinearLayout, vm => vm.HasErrors, VisibilityConverter.TrueToVisibleFalseToGoneConverter);

            var errorsOrdersTextView = view.FindViewById<TextView>(Resource.Id.ErrorsOrdersTextView);
            // Same pattern as the filled-orders row, with the error count and the
            // TradingNotification_Errors string.
            bindingSet.BindText(errorsOrdersTextView, vm => vm.ErrorsCount, StringFormatConverter.Instance, MobileStrings.TradingNotification_Errors);

            // The click is bound on the holder itself rather than on a child view, so a tap on the
            // item runs CloseCommand.
            bindingSet.BindClick(this, model => model.CloseCommand);

            var groupIndicatorLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.GroupIndicatorLinearLayout);
            // This and the close icon below follow the same flag in opposite directions. When the
            // item holds several notifications the group indicator shows and the close icon does
            // not; with one notification it is the other way round.
            bindingSet.BindVisibility(groupIndicatorLinearLayout, model => model.HasMultipleNotifications);

            var closeIconView = view.FindViewById(Resource.Id.CloseIconView);
            bindingSet.BindInvertedVisibility(closeIconView, model => model.HasMultipleNotifications);

            var captionTextView = view.FindViewById<TextView>(Resource.Id.NotificationCaptionTextView);
            // Only FirstNotification supplies caption and text, so the other notifications in the
            // group show only through the counts and the group indicator.
            bindingSet.BindText(captionTextView, vm => vm.FirstNotification.Caption);

            var textTextView = view.FindViewById<TextView>(Resource.Id.NotificationTextTextView);
            bindingSet.BindText(textTextView, vm => vm.FirstNotification.Description);
        }

        #endregion
    }
}
