/*
 * A generic alert list row holder for any AlertViewModel type that binds the alert title, an email
 * notification switch and a push notification switch.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.Settings.Alerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using System.Linq.Expressions;
using static Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    class PushAndEmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel>
        where TViewModel : AlertViewModel
    {
        public PushAndEmailAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {

        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The switch with the time picker id serves as the push toggle. It is forced visible
            // each time bindings are created, whatever its visibility in the layout.
            var timePromptEdit = view.FindViewById<AndroidX.AppCompat.Widget.SwitchCompat>(Resource.Id.alert_time_picker_internal_switch);

            timePromptEdit.Visibility = ViewStates.Visible;

            var titleText = view.FindViewById<Android.Widget.TextView>(Resource.Id.title_text_view);

            var emailSwitch = view.FindViewById<AndroidX.AppCompat.Widget.SwitchCompat>(Resource.Id.email_notification_switch);

            bindingSet
                .BindText(titleText, vm => vm.Title)
                .BindChecked(emailSwitch, vm => vm.IsEmailNotificationsEnabled)
                .BindEnability(emailSwitch, vm => vm.IsEmailNotificationsEnabledChangeable)
                .BindChecked(timePromptEdit, vm => vm.IsPushNotificationsEnabled);
        }
    }
}
