/*
 * Renders the current entry of a NotificationsQueueViewModel as a single list item. It binds that
 * entry's caption and description, and wires a tap on the item to the queue's CloseCommand.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public class NotificationsRecyclerViewHolder : BaseRecyclerViewHolder<NotificationsQueueViewModel>
    {
        #region Constructors

        public NotificationsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion

        #region Implementation
        
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<NotificationsQueueViewModel>, NotificationsQueueViewModel> bindingSet)
        {
            var captionTextView = view.FindViewById<TextView>(Resource.Id.NotificationCaptionTextView);
            // Both text bindings go through CurrentNotification, so when the queue view model
            // changes that property, the same holder shows the next notification.
            bindingSet.BindText(captionTextView, vm => vm.CurrentNotification.Caption);

            var textTextView = view.FindViewById<TextView>(Resource.Id.NotificationTextTextView);
            bindingSet.BindText(textTextView, vm => vm.CurrentNotification.Description);

            // The click target is the holder itself, so tapping anywhere on the item runs the
            // queue's CloseCommand.
            bindingSet.BindClick(this, model => model.CloseCommand);
        }

        #endregion
    }
}
