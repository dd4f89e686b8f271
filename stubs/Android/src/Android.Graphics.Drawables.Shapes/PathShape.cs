/*
 * Draw is not overridden, so the path is never drawn.
 */
namespace Android.Graphics.Drawables.Shapes
{
    public class PathShape : Shape
    {
        public PathShape(Path path, float stdWidth, float stdHeight)
        {
            Path = path;
            StdWidth = stdWidth;
            StdHeight = stdHeight;
            Resize(stdWidth, stdHeight);
        }

        public Path Path { get; }

        public float StdWidth { get; }

        public float StdHeight { get; }
    }
}
