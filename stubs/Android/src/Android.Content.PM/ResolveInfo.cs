namespace Android.Content.PM
{
    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }

        public int Priority { get; set; }

        public bool IsDefault { get; set; }
    }
}
