namespace Android.Gms.Maps.Model
{
    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor(hue);
    }
}
