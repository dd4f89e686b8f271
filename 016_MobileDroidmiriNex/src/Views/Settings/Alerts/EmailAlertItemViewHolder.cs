/*
 * Row holder for an alert that can only be sent by email. It binds the row title and an email
 * on/off switch to an EmailStatementSettingViewModel. It also serves as the base for richer rows
 * that call this binding first.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Settings.Alerts;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	internal class EmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel>
		where TViewModel : EmailStatementSettingViewModel
	{
		public EmailAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context){}

		protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			var titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
			var emailNotificationsSwitch = view.FindViewById<SwitchCompat>(Resource.Id.EmailNotificationsSwitch);

			bindingSet.BindText(titleTextView, vm => vm.Title);
			bindingSet.BindChecked(emailNotificationsSwitch, vm => vm.IsEmailNotificationsEnabled);
			// The switch can be toggled only while IsEmailConfirmedViewModel.Value is true. Until
			// the email is confirmed, the switch shows its bound state but cannot be changed.
			bindingSet.BindEnability(emailNotificationsSwitch, vm => vm.IsEmailConfirmedViewModel.Value);
		}
	}
}
