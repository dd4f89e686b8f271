namespace Android.Webkit
{
    public abstract class SafeBrowsingResponse : Java.Lang.Object
    {
        public abstract void BackToSafety(bool report);

        public abstract void Proceed(bool report);

        public abstract void ShowInterstitial(bool allowReporting);
    }
}
