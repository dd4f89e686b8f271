/*
 * Shows a bound MapCoordinate as one titled marker in a MapView, with gestures and the map toolbar
 * turned off. Map creation and each marker placement are queued on IRecyclerViewIdleService, which
 * runs them once it is idle, all under one private cancellation token. Creation leads to
 * OnMapReady, which stores the map and schedules placement. A new value hides the view and also
 * schedules placement. Whichever placement runs once both the coordinate and the map exist draws
 * the marker and shows the view. Dispose cancels pending work and destroys the map only if it was
 * created.
 */
using System;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Listeners;
using Mobile.Droid.Infrastructure.Services;
using Mobile.ViewModels.Blotter.Items.PellaroLogin;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.WeakSubscription;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Bindings {
  public class GoogleMapBinding : MvxAndroidTargetBinding {
    [PublicAPI]
    public const string Name = "GoogleMapBinding";

    private readonly MapView _googleMapView;

    private readonly PrivateCancellationToken _privateCancellationToken;
    private readonly IRecyclerViewIdleService _recyclerViewIdleService;

    private MapCoordinate _coordinateToSet;

    private GoogleMap _googleMap;

    /// <summary>
    /// Set when CreateMap runs, so Dispose calls OnDestroy only on a view that got OnCreate.
    /// </summary>
    private bool _mapCreated;

    public GoogleMapBinding(MapView googleMapView) : base(googleMapView) {
      _googleMapView = googleMapView;

      _privateCancellationToken = new PrivateCancellationToken();
      _recyclerViewIdleService = RootResolver.Instance.Resolve<IRecyclerViewIdleService>();

      _recyclerViewIdleService.ExecuteWhenIdle(CreateMap, nameof(CreateMap), _privateCancellationToken.PublicToken);
    }

    public override Type TargetType => typeof(object);

    private void CreateMap() {
      _mapCreated = true;

      _googleMapView.OnCreate(null);
      _googleMapView.GetMapAsync(new OnMapReadyCallbackListener(OnMapReady, _privateCancellationToken.PublicToken));
    }

    private void OnMapReady(GoogleMap googleMap) {
      _googleMap = googleMap;
      _googleMap.UiSettings.SetAllGesturesEnabled(false);
      _googleMap.UiSettings.MapToolbarEnabled = false;

      ScheduleTryToSetCoordinate();
    }

    private void ScheduleTryToSetCoordinate() {
      _recyclerViewIdleService.ExecuteWhenIdle(TryToSetCoordinate, nameof(TryToSetCoordinate), _privateCancellationToken.PublicToken);
    }

    private void TryToSetCoordinate() {
      // The value and the map can arrive in either order, so either one may still be missing here;
      // the call scheduled by whichever arrives last does the work.
      if (_coordinateToSet == null || _googleMap == null)
        return;

      var latLng = new LatLng(_coordinateToSet.Latitude, _coordinateToSet.Longitude);
      var markerOptions = new MarkerOptions();
      markerOptions.SetPosition(latLng);
      markerOptions.SetTitle(_coordinateToSet.City);
      markerOptions.SetIcon(BitmapDescriptorFactory.DefaultMarker(215f));

      // Clearing first keeps only one marker on the map when the coordinate changes.
      _googleMap.Clear();
      _googleMap
        .AddMarker(markerOptions)
        .ShowInfoWindow();

      _googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(latLng, 12.0f));

      _googleMapView.Visibility = ViewStates.Visible;
    }

    protected override void SetValueImpl(object target, object value) {
      if (value == null)
        return;

      _coordinateToSet = (MapCoordinate)value;

      // The view stays hidden until TryToSetCoordinate has moved the camera, so the previous
      // location is not shown in the meantime.
      _googleMapView.Visibility = ViewStates.Gone;

      ScheduleTryToSetCoordinate();
    }

    protected override void Dispose(bool isDisposing) {
      if (isDisposing) {
        _privateCancellationToken.Cancel();

        if (_mapCreated)
          _googleMapView.OnDestroy();
      }

      base.Dispose(isDisposing);
    }
  }
}
