using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    /// <summary>Keeps its markers and where the camera looks.</summary>
    public sealed class GoogleMap : Java.Lang.Object
    {
        private readonly List<Marker> _markers = new List<Marker>();

        internal GoogleMap()
        {
        }

        public UiSettings UiSettings { get; } = new UiSettings();

        public IReadOnlyList<Marker> Markers => _markers;

        public CameraUpdate Camera { get; private set; }

        public Marker AddMarker(MarkerOptions options)
        {
            // A marker without a position is accepted here, while the Maps SDK throws
            // IllegalArgumentException for one.
            var marker = new Marker(options.Position, options.Title, options.Icon);
            _markers.Add(marker);
            return marker;
        }

        /// <summary>Removes every marker from the map.</summary>
        public void Clear()
        {
            _markers.Clear();
        }

        public void MoveCamera(CameraUpdate update)
        {
            Camera = update;
        }
    }
}
