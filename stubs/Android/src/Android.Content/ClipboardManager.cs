namespace Android.Content
{
    /// <summary>
    /// The device's clipboard: it keeps the last clip put on it, and the device says so with the clip's first line
    /// ("[device] clipboard ..."), as a phone confirms a copy.
    /// </summary>
    public sealed class ClipboardManager : Java.Lang.Object
    {
        private ClipData _primaryClip;

        public ClipData PrimaryClip
        {
            get => _primaryClip;
            set
            {
                _primaryClip = value;
                Android.App.ActivityThread.DeviceOutput.WriteLine("[device] clipboard " + value?.Text?.Split('\n')[0]);
                Android.App.ActivityThread.DeviceOutput.Flush();
            }
        }

        public bool HasPrimaryClip => PrimaryClip != null;
    }
}
