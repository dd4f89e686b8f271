namespace Android.Transitions
{
    /// <summary>Kept by a window; scene changes are not animated.</summary>
    public class Transition : Java.Lang.Object
    {
    }
}
