using Android.Content;

namespace Android.Media
{
    public sealed class AudioManager : Java.Lang.Object
    {
        public RingerMode RingerMode { get; set; } = RingerMode.Normal;

        public static AudioManager FromContext(Context context) => (AudioManager)context.GetSystemService(Context.AudioService);
    }
}
