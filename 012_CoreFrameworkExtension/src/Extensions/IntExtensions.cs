/*
 * Maps zero to null and passes every other int through unchanged.
 */
namespace Core.Framework.Extension.Extensions {
    public static class IntExtensions {
        public static int? ZeroToNull(this int value) {
            return value == 0 ? (int?) null : value;
        }
    }
}
