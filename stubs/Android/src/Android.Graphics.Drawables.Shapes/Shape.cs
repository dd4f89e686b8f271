/*
 * Draw is empty here, while Android leaves it abstract for each shape.
 */
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
        public float Width { get; private set; }

        public float Height { get; private set; }

        public void Resize(float width, float height)
        {
            Width = Math.Max(0, width);
            Height = Math.Max(0, height);
            OnResize(Width, Height);
        }

        public virtual void Draw(Canvas canvas, Paint paint)
        {
        }

        protected virtual void OnResize(float width, float height)
        {
        }
    }
}
