namespace Android.Graphics
{
    public class ColorFilter : Java.Lang.Object
    {
    }
}
