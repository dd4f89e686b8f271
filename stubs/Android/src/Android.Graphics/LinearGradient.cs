namespace Android.Graphics
{
    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, Shader.TileMode tile)
            : this(x0, y0, x1, y1, new[] { color0, color1 }, null, tile)
        {
        }

        /// <summary>
        /// Android rejects fewer than two colours, or positions of a different length; both are
        /// accepted here.
        /// </summary>
        public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, Shader.TileMode tile)
        {
            X0 = x0;
            Y0 = y0;
            X1 = x1;
            Y1 = y1;
            Colors = colors;
            Positions = positions;
            Tile = tile;
        }

        public float X0 { get; }

        public float Y0 { get; }

        public float X1 { get; }

        public float Y1 { get; }

        public int[] Colors { get; }

        public float[] Positions { get; }

        public Shader.TileMode Tile { get; }
    }
}
