namespace Android.Gms.Maps
{
    public sealed class UiSettings : Java.Lang.Object
    {
        internal UiSettings()
        {
        }

        public bool MapToolbarEnabled { get; set; } = true;

        public bool AllGesturesEnabled { get; private set; } = true;

        public void SetAllGesturesEnabled(bool enabled)
        {
            AllGesturesEnabled = enabled;
        }
    }
}
