namespace Android.Media
{
    public enum RingerMode
    {
        Silent = 0,
        Vibrate = 1,
        Normal = 2,
    }
}
