/*
 * Bindable panel, inflated from notification_panel, that shows the notifications list together
 * with a state icon. CreateBindings ties the panel's visibility, the recycler view's items and the
 * icon's drawable to the INotificationPanelViewModel. The recycler view gets its template selector
 * here, so NotificationItemTemplateSelector lays out its rows.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Notifications;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    /// <summary>
    /// Registers the class under this Java name, so Android layouts can refer to it; any layout
    /// that names it must use exactly this string.
    /// </summary>
    [Register("mobile.droid.ctrader.views.notifications.NotificationPanelView")]
    public class NotificationPanelView : BindableConstraintView<NotificationPanelView, INotificationPanelViewModel>
    {
        #region Constructors

        public NotificationPanelView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        #endregion

        #region Overrides

        protected override int LayoutId => Resource.Layout.notification_panel;

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<NotificationPanelView, INotificationPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Gone is passed as the hidden state, so a hidden panel also gives up its space in the
            // parent layout.
            bindingSet.BindVisibility(this, vm => vm.IsVisible, ViewStates.Gone);
            var recyclerView = FindViewById<DecoratedRecyclerViewWithoutAnimator>(Resource.Id.notifications_recyclerView);
            // The selector is set directly on the view rather than bound, and each notification
            // row then gets its layout and holder from its view model type.
            recyclerView.ItemTemplateSelector = new NotificationItemTemplateSelector();
            bindingSet.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.Notifications);

            var stateIcon = FindViewById<ImageView>(Resource.Id.notification_panel_warningIcon);
            // NotificationStateToImageIdConverter turns State into a drawable resource id before
            // it is set on the icon.
            bindingSet.BindDrawableId(stateIcon,
                vm => vm.State,
                NotificationStateToImageIdConverter.Instance);
        }

        #endregion
    }
}
