using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }

        public float Zoom { get; }
    }
}
