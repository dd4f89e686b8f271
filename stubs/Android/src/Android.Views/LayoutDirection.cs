namespace Android.Views
{
    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1,
        Inherit = 2,
        Locale = 3,
    }
}
