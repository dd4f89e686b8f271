/*
 * Header row for the alert settings lists, which sets the titles of the email and push columns. It
 * has an object view model and binds nothing, so its only work is localization.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;
using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	public class AlertsHeaderRecyclerViewHolder : BaseRecyclerViewHolder<object>
	{
		public AlertsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			// The email column title comes from EmailMax5Sym, a string kept short enough to fit a
			// narrow column.
			view.FindViewById<TextView>(Resource.Id.EmailTitleTextView).Text = LocalizedStrings.MobileStrings.EmailMax5Sym;
			view.FindViewById<TextView>(Resource.Id.PushTitleTextView).Text = LocalizedStrings.MobileStrings.Push;
		}
	}
}
