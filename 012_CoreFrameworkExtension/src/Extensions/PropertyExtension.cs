namespace Core.Framework.Extension.Extensions {
    /// <summary>
    /// Extensions being used to work with property getters.
    /// </summary>
    public static class PropertyExtension {
        /// <summary>
        /// Forces compiler to call the specific property getter.
        /// </summary>
        /// <typeparam name="T">Property type.</typeparam>
        /// <param name="value">Property value.</param>
        public static void ForcePropertyGetter<T>(this T value) { }
        /// <summary>
        /// Prevents R#'s code inspection for unused method results.
        /// </summary>
        /// <typeparam name="T">Method result type.</typeparam>
        /// <param name="value">Method result value.</param>
        public static void IgnoreMethodResult<T>(this T value) { }
    }
}
