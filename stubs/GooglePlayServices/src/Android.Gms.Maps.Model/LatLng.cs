namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Unlike Google Maps, this neither clamps latitude nor wraps longitude.
        /// </summary>
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public override string ToString() => $"lat/lng: ({Latitude},{Longitude})";
    }
}
