namespace Android.Views
{
    internal static class AttributeNames
    {
        public const string Android = "http://schemas.android.com/apk/res/android";
        public const string App = "http://schemas.android.com/apk/res-auto";
    }
}
