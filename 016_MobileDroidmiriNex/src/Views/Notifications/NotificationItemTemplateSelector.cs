/*
 * Tells the notifications recycler view which layout and holder to use for each item. Items fall
 * into two kinds: aggregated trading notifications, and everything else, which is treated as a
 * queue notification. GetItemViewType returns the kind id, and GetItemLayoutId and
 * GetViewHolderCreator turn that id into a layout resource and a holder factory. Both kinds are
 * clickable.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public class NotificationItemTemplateSelector : IExtendedTemplateSelector
    {
        #region Constants and Fields

        /// <summary>
        /// Ids shared by all the methods below; any other value makes the layout and holder lookups
        /// throw.
        /// </summary>
        private const int NotificationsQueueViewModelItem = 1;
        private const int AggregatedTradingNotificationViewModelItem = 2;

        #endregion

        #region Methods

        public int GetItemViewType(object item)
        {
            // Anything that is not an AggregatedTradingNotificationViewModel, null included, falls
            // back to the queue kind, so unknown items are shown as queue notifications rather
            // than rejected.
            var viewModel = item as AggregatedTradingNotificationViewModel;
            return viewModel != null
                ? AggregatedTradingNotificationViewModelItem
                : NotificationsQueueViewModelItem;
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case NotificationsQueueViewModelItem:
                    return Resource.Layout.notifications_recyclerview_item_notification_queue;
                case AggregatedTradingNotificationViewModelItem:
                    return Resource.Layout.notifications_recyclerview_item_aggregated_trading_notification;
                default:
                    // Only reached with an id GetItemViewType never returns.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case NotificationsQueueViewModelItem:
                    return NotificationsQueueViewHolderFactory;
                case AggregatedTradingNotificationViewModelItem:
                    return AggregatedTradingNotificationViewHolderFactory;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// True for both ids GetItemViewType can return, so every notification row takes taps; any
        /// other id gives false rather than throwing.
        /// </summary>
        public bool IsClickable(int viewType) =>
            viewType == NotificationsQueueViewModelItem || viewType == AggregatedTradingNotificationViewModelItem;

        private MvxRecyclerViewHolder NotificationsQueueViewHolderFactory(View view, IMvxAndroidBindingContext ctx)
            => new NotificationsRecyclerViewHolder(view, ctx);

        private static MvxRecyclerViewHolder AggregatedTradingNotificationViewHolderFactory(View view,
            IMvxAndroidBindingContext ctx) => new AggregatedTradingNotificationsRecyclerViewHolder(view, ctx);

        #endregion
    }
}
