using Java.Lang;

namespace Android.Webkit
{
    public abstract class WebResourceError : Java.Lang.Object
    {
        public abstract ClientError ErrorCode { get; }

        public abstract ICharSequence DescriptionFormatted { get; }

        public string Description => DescriptionFormatted?.ToString();
    }
}
