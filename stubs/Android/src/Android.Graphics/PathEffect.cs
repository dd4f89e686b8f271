namespace Android.Graphics
{
    public class PathEffect : Java.Lang.Object
    {
    }
}
