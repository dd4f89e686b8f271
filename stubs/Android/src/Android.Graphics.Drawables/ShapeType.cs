namespace Android.Graphics.Drawables
{
    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1,
        Line = 2,
        Ring = 3,
    }
}
