namespace Android.Util
{
    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        Default = 160,
        Tv = 213,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480,
        Xxxhigh = 640,
    }
}
