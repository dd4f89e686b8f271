/*
 * Shows one sign-in event row: its title, time, application, device, sign-in time, city and IP
 * address, plus a button bound to a session command. When Google Play Services is available, it
 * also shows a lite-mode map. The constructor handles the case where Play Services is missing: it
 * hides the map container and gives the row a fixed height. OnViewStubInflated creates the map
 * only when Play Services is available. CreateBindings binds the coordinate only if that map
 * already exists, so the map is bound only if the stub was inflated before CreateBindings ran.
 */
using Android.Gms.Maps;
using Android.Widget;
using Common.ViewModels.ValueSources;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Droid.miriNex.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items;
using Mobile.ViewModels.Blotter.Items.PellaroLogin;
using Mobile.ViewModels.Extensions;
using System.Linq.Expressions;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// *** It's important that all bindings to the stub views are done when the stub is inflated, OnViewStubInflated method.
    /// The exception is the container itself, MapContainer.
    /// </summary>
    public class PellaroLoginItemViewHolder : RecyclerViewHolderWithViewStub<IPellaroLoginItemViewModel>
    {
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);
        private FrameLayout MapContainer => FindViewById<FrameLayout>(Resource.Id.containerFrameLayout);
        private TextView ApplicationTitleTextView => FindViewById<TextView>(Resource.Id.applicationTitleTextView);
        private TextView ApplicationValueTextView => FindViewById<TextView>(Resource.Id.applicationValueTextView);
        private TextView DeviceTitleTextView => FindViewById<TextView>(Resource.Id.deviceTitleTextView);
        private TextView DeviceValueTextView => FindViewById<TextView>(Resource.Id.deviceValueTextView);
        private TextView SignInTimeTitleTextView => FindViewById<TextView>(Resource.Id.signInTimeTitleTextView);
        private TextView SignInTimeValueTextView => FindViewById<TextView>(Resource.Id.signInTimeValueTextView);
        private TextView LocationTitleTextView => FindViewById<TextView>(Resource.Id.locationTitleTextView);
        private TextView LocationValueTextView => FindViewById<TextView>(Resource.Id.locationValueTextView);
        private TextView IpAddressTitleTextView => FindViewById<TextView>(Resource.Id.ipAddressTitleTextView);
        private TextView IpAddressValueTextView => FindViewById<TextView>(Resource.Id.ipAddressValueTextView);
        private Button ManageSessionsButton => FindViewById<Button>(Resource.Id.manageSessionsButton);

        protected override int ViewStubResourceId => Resource.Id.stub;

        /// <summary>
        /// Stays null when Play Services is unavailable or the stub has not been inflated yet;
        /// CreateBindings checks it before binding the coordinate.
        /// </summary>
        private MapView _mapView;

        public PellaroLoginItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
            if (!GooglePlayServicesAvailabilityStaticService.IsAvailable)
            {
                // With no map to show, the container is removed from layout, and the row height is
                // set to the value ToPixels returns for 296. The checked cast throws
                // OverflowException instead of wrapping if that value does not fit in an int.
                MapContainer.Visibility = Android.Views.ViewStates.Gone;
                view.LayoutParameters.Height = checked((int)296.ToPixels());
            }
        }

        protected override void OnUpdatePreview(IPellaroLoginItemViewModel viewModel)
        {
            // Fills the title and time directly, without bindings. This assumes viewModel and its
            // TimeViewModel are non-null; otherwise the reads throw NullReferenceException.
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void OnViewStubInflated()
        {
            base.OnViewStubInflated();

            if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
            {
                // Lite mode is requested on the Google Maps options before the MapView is built
                // from them. The new view is then added into the container, which lives outside
                // the stub.
                var googleMapOptions = new GoogleMapOptions().InvokeLiteMode(true);
                _mapView = new MapView(ItemView.Context, googleMapOptions);
                MapContainer.AddView(_mapView);
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IPellaroLoginItemViewModel>, IPellaroLoginItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each binding is added as its own statement on the same set, which has the same
            // effect as chaining the calls.
            bindingSet
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet
                .BindText(TitleTextView, vm => vm.Title);
            bindingSet
                .BindText(ApplicationValueTextView, vm => vm.Application);
            bindingSet
                .BindText(DeviceValueTextView, vm => vm.Device);
            bindingSet
                .BindText(SignInTimeValueTextView, vm => vm.SignInTimeViewModel.Value);
            bindingSet
                .BindText(LocationValueTextView, vm => vm.City);
            bindingSet
                .BindText(IpAddressValueTextView, vm => vm.IpAddress);
            bindingSet
                .BindClick(ManageSessionsButton, vm => vm.ManageSessionsCommand);

            // Without this null check, binding the coordinate would target a map that was never
            // created, either because Play Services is missing or because the stub is not yet
            // inflated.
            if (_mapView != null)
            {
                bindingSet.BindCoordinate(_mapView,
                    vm => vm.Coordinate);
            }
        }

        protected override void Localize()
        {
            base.Localize();

            // Static titles come from localized strings, while the matching value views receive
            // their text from the bindings.
            ApplicationTitleTextView.Text = MobileStrings.Application;
            DeviceTitleTextView.Text = MobileStrings.Device;
            SignInTimeTitleTextView.Text = MobileStrings.SignInTime;
            LocationTitleTextView.Text = MobileStrings.Location;
            IpAddressTitleTextView.Text = MobileStrings.IpAddress;
            ManageSessionsButton.Text = MobileStrings.ManageSessions;
        }
    }
}
