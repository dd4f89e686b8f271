namespace Android.Content
{
    /// <summary>The device's clipboard: it keeps the last clip put on it.</summary>
    public sealed class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }

        public bool HasPrimaryClip => PrimaryClip != null;
    }
}
