namespace Android.Views
{
    public enum TextDirection
    {
        Inherit = 0,
        FirstStrong = 1,
        AnyRtl = 2,
        Ltr = 3,
        Rtl = 4,
        Locale = 5,
        FirstStrongLtr = 6,
        FirstStrongRtl = 7,
    }
}
