/*
 * Shared base for confirmation dialogs that binds a view model's title, content, button texts,
 * visibility and commands onto a fixed layout. Content is a bindable property on the fragment
 * itself, so that each new text can be linkified. View lookups are done fresh on every access
 * through FindViewById.
 */
using System.Linq.Expressions;
using Android.Text;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Dialogs;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class ConfirmationDialogFragmentBase<T>: BaseDialogFragment<T> where T: class, IConfirmationDialogFragmentViewModelBase
	{
		/// <summary>
		/// The email and web URL flags are combined once and kept as an int, then cast back to
		/// MatchOptions where Linkify needs them.
		/// </summary>
		private const int MatchOptionsEmailAddressesAndWebUrls = (int) (MatchOptions.EmailAddresses | MatchOptions.WebUrls);

		protected override int LayoutId => Resource.Layout.ConfirmationDialogFragment;

		[UsedImplicitly]
		public string Content
		{
			get => ContentTextView?.Text;
			set
			{
				// A binding update that arrives before the content view exists is dropped.
				if (ContentTextView == null)
					return;
				
				ContentTextView.Text = value;

				// Linkify runs after the text is set, since it scans the current text, and the
				// movement method makes the added links respond to taps.
				Linkify.AddLinks(ContentTextView, (MatchOptions) MatchOptionsEmailAddressesAndWebUrls);
				ContentTextView.MovementMethod = new ConfirmationDialogFragmentLinkMovementMethod();
			}
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<T>, T> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindProperty(this, v => v.Content, vm => vm.Content)
				.BindText(OkButton, vm => vm.OkButtonText)
				.BindText(CancelButton, vm => vm.CancelButtonText);

			bindingSet
				.BindProperty(TitleTextView, v => v.Visibility, vm => vm.Title, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);

			bindingSet
				.BindVisibility(OkButton, vm => vm.IsOkButtonVisible)
				.BindVisibility(CancelButton, vm => vm.IsCancelButtonVisible);

			bindingSet
				.BindClick(OkButton, vm => vm.OkCommand)
				.BindClick(CancelButton, vm => vm.CancelCommand);
		}

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.Title);

		private TextView ContentTextView => FindViewById<TextView>(Resource.Id.Content);

		private Button OkButton => FindViewById<Button>(Resource.Id.ButtonOk);

		private Button CancelButton => FindViewById<Button>(Resource.Id.ButtonCancel);
	}
}
