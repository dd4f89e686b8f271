namespace Core.Framework.Extension.Extensions {
    /// <summary>
    /// Numeric casts written as calls, for chains such as value.ToPixels().ToFloat().
    /// </summary>
    public static class CastExtensions {
        public static float ToFloat(this double number) {
            return (float) number;
        }

        public static double ToDouble(this int number) {
            return number;
        }

        public static double ToDouble(this float number) {
            return number;
        }
    }
}
