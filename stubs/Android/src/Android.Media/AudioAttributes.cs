namespace Android.Media
{
    public sealed class AudioAttributes : Java.Lang.Object
    {
    }
}
