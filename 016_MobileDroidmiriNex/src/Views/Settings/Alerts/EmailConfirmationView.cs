/*
 * Compound view that shows the email confirmation state and offers to resend a confirmation link.
 * It inflates email_confirmation_view and binds its text views and button to an
 * IEmailConfirmationViewModel. The alerts tab supplies that view model through a data context
 * binding.
 */
using System.Linq.Expressions;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Platform.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Android.Content;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	/// <summary>
	/// The Register attribute gives the class a fixed Java name, so layout XML can refer to it by
	/// that name. The Context and IAttributeSet constructor is the one Android calls when it
	/// inflates the view from XML.
	/// </summary>
	[Register("mobile.droid.mirinex.views.settings.alerts.EmailConfirmationView")]
	public class EmailConfirmationView :
		BindableConstraintView<EmailConfirmationView, IEmailConfirmationViewModel>
	{
		protected override int LayoutId => Resource.Layout.email_confirmation_view;
		public EmailConfirmationView(Context context) : base(context) {}
		public EmailConfirmationView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }
		
		protected override void CreateBindings(MvxFluentBindingDescriptionSet<EmailConfirmationView, IEmailConfirmationViewModel> bindingSet)
		{
			// The send button is hidden once IsEmailConfirmed is true. The error text is gone
			// while ErrorMessage is null or empty and visible otherwise. For example, "" gives
			// Gone and "Failed" gives Visible.
			bindingSet
				.BindText(InformationTextView, vm => vm.InformationText)
				.BindInvertedVisibility(SendConfirmationLinkButton, vm => vm.IsEmailConfirmed)
				.BindText(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkButtonTitle)
				.BindClick(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkCommand)
				.BindText(ErrorMessageTextView, vm => vm.ErrorMessage)
				.BindVisibility(ErrorMessageTextView, vm => vm.ErrorMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
				;
		}

		#region Views
		
		/// <summary>
		/// The lookups run on each access against the inflated layout, so the view must be created
		/// before bindings read them.
		/// </summary>
		private TextView InformationTextView => FindViewById<TextView>(Resource.Id.InformationTextView);
		private TextView ErrorMessageTextView => FindViewById<TextView>(Resource.Id.ErrorMessageTextView);
		private Button SendConfirmationLinkButton => FindViewById<Button>(Resource.Id.SendConfirmationLinkButton);
		#endregion
	}
}
