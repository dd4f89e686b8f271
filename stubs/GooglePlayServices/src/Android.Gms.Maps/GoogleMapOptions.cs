namespace Android.Gms.Maps
{
    public class GoogleMapOptions : Java.Lang.Object
    {
        public bool? LiteMode { get; private set; }

        public GoogleMapOptions InvokeLiteMode(bool enabled)
        {
            LiteMode = enabled;
            return this;
        }
    }
}
