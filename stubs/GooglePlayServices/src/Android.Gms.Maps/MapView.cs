using Android.Content;
using Android.OS;
using Android.Widget;

namespace Android.Gms.Maps
{
    /// <summary>A map that draws nothing: once created it hands its <see cref="GoogleMap"/> (markers, camera) to whoever asks.</summary>
    public class MapView : FrameLayout
    {
        private GoogleMap _map;

        public MapView(Context context, GoogleMapOptions options)
            : base(context)
        {
            Options = options;
        }

        public GoogleMapOptions Options { get; }

        public void OnCreate(Bundle savedInstanceState)
        {
            _map = new GoogleMap();
        }

        public void OnDestroy()
        {
            _map = null;
        }

        /// <summary>The map is ready as soon as the view is created, so the callback is called at once.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (_map == null)
            {
                throw new InvalidOperationException("MapView.OnCreate must be called before GetMapAsync.");
            }

            callback.OnMapReady(_map);
        }
    }
}
