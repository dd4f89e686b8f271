namespace Android.Widget
{
    public enum ScaleType
    {
        Matrix,
        FitXy,
        FitStart,
        FitCenter,
        FitEnd,
        Center,
        CenterCrop,
        CenterInside,
    }
}
