namespace Android.Gms.Maps.Model
{
    /// <summary>A marker image; here only the hue of a default marker is kept.</summary>
    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(float hue)
        {
            Hue = hue;
        }

        public float Hue { get; }
    }
}
