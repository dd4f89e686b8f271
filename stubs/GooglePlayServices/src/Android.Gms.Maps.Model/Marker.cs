namespace Android.Gms.Maps.Model
{
    public sealed class Marker : Java.Lang.Object
    {
        internal Marker(LatLng position, string title, BitmapDescriptor icon)
        {
            Position = position;
            Title = title;
            Icon = icon;
        }

        public LatLng Position { get; }

        public string Title { get; }

        public BitmapDescriptor Icon { get; }

        public bool IsInfoWindowShown { get; private set; }

        /// <summary>
        /// Only sets this flag here; nothing is drawn.
        /// </summary>
        public void ShowInfoWindow()
        {
            IsInfoWindowShown = true;
        }
    }
}
