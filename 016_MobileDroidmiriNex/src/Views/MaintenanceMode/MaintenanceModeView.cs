/*
 * Full-screen fragment, without an action bar, that shows a maintenance countdown. Hours, minutes,
 * seconds and the message are bound from the view model, while fixed captions and texts are set in
 * Localize, which BaseFragment calls after each inflation and on a localization reset.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.MaintenanceMode;
using TextView = Android.Widget.TextView;

namespace Mobile.Droid.miriNex.Views.MaintenanceMode
{
	public class MaintenanceModeView: BaseFullScreenFragment<MaintenanceModeViewModel>
	{
		protected override bool IsActionBarVisible => false;

		/// <summary>
		/// Each property looks its view up through the root View on every access, so these
		/// properties work only while the layout is inflated.
		/// </summary>
		private TextView TitleTextView => FindViewById<TextView> (Resource.Id.MaintenanceModeView_Title);
		private TextView HoursTextView => FindViewById<TextView> (Resource.Id.MaintenanceModeView_Hours);
		private TextView HoursCaptionTextView => FindViewById<TextView>(Resource.Id.MaintenanceModeView_HoursCaption);
		private TextView MinutesTextView => FindViewById<TextView> (Resource.Id.MaintenanceModeView_Minutes);
		private TextView MinutesCaptionTextView => FindViewById<TextView>(Resource.Id.MaintenanceModeView_MinutesCaption);
		private TextView SecondsTextView => FindViewById<TextView> (Resource.Id.MaintenanceModeView_Seconds);
		private TextView SecondsCaptionTextView => FindViewById<TextView>(Resource.Id.MaintenanceModeView_SecondsCaption);
		private TextView MaintenanceMessageTextView => FindViewById<TextView> (Resource.Id.MaintenanceModeView_MaintenanceMessage);
		private TextView ThanksMessageTextView => FindViewById<TextView> (Resource.Id.MaintenanceModeView_ThanksMessage);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<MaintenanceModeViewModel>, MaintenanceModeViewModel> bindingSet)
		{
			base.CreateBindings (view, bindingSet);

			// The format "{0:00}" pads to at least two digits: 7 shows as "07", while 125 stays
			// "125".
			bindingSet.BindText (HoursTextView, vm => vm.Hour, StringFormatConverter.Instance, "{0:00}");
			bindingSet.BindText (MinutesTextView, vm => vm.Minute, StringFormatConverter.Instance, "{0:00}");
			bindingSet.BindText (SecondsTextView, vm => vm.Second, StringFormatConverter.Instance, "{0:00}");

			bindingSet.BindText (MaintenanceMessageTextView, vm => vm.MaintenanceMessage);
		}

		protected override void Localize (View view)
		{
			base.Localize (view);
			// These texts aren't bound, so they change only when Localize runs again.
			TitleTextView.Text = MobileStrings.MaintenanceModeView_ThePlatformIsUnderMaintenanceRightNow;
			HoursCaptionTextView.Text = MobileStrings.Hours;
			MinutesCaptionTextView.Text = MobileStrings.Minutes;
			SecondsCaptionTextView.Text = MobileStrings.Seconds;
			ThanksMessageTextView.Text = MobileStrings.MaintenanceModeView_ThankYouForYourPatience;
		}

		/// <summary>
		/// Read by BaseFragment when it inflates the layout or builds the stub; the value is fixed
		/// per instance at construction.
		/// </summary>
		protected override int LayoutId { get; } = Resource.Layout.MaintenanceModeView;
	}
}
