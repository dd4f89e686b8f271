namespace Android.Animation
{
    /// <summary>Kept by a ViewGroup; changes are not animated.</summary>
    public class LayoutTransition : Java.Lang.Object
    {
    }
}
