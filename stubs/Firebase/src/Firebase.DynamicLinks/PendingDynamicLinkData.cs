namespace Firebase.DynamicLinks
{
    public sealed class PendingDynamicLinkData : Java.Lang.Object
    {
        public PendingDynamicLinkData(Android.Net.Uri link)
        {
            Link = link;
        }

        public Android.Net.Uri Link { get; }
    }
}
