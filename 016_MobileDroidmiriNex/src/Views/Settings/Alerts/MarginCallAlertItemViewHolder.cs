/*
 * Row holder for a margin call alert. It adds a margin level picker to the push and email controls
 * bound by its base holder. The spinner lists DefaultMarginLevels and binds two-way to
 * SelectedMarginLevel.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	internal class MarginCallAlertItemViewHolder<TViewModel> : PushAndEmailAlertItemViewHolder<TViewModel>
		where TViewModel : MarginCallAlertViewModel
	{
		public MarginCallAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{}

		protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
		{
			// The base call binds the title and the email and push controls first, so this method
			// only adds the spinner.
			base.CreateBindings(view, bindingSet);
			
			var marginLevelSpinner = view.FindViewById<BindableSpinner>(Resource.Id.MarginLevelSpinner);

			// Two converters turn margin level values into spinner text: one produces text with a
			// hint, the other plain text.
			marginLevelSpinner.Adapter.SetPlainTextItemView(MarginLevelToStringWithHintConverter.Instance, MarginLevelToStringConverter.Instance);
			// All three alert kinds inflate the same layout, and only this holder touches the
			// spinner, making it visible here.
			marginLevelSpinner.Visibility = ViewStates.Visible;

			bindingSet.BindSpinner(marginLevelSpinner, vm => vm.DefaultMarginLevels, vm => vm.SelectedMarginLevel);
		}
	}
}
