/*
 * Returns the first custom attribute of type T declared directly on a method, ignoring inherited
 * ones.
 */
using System.Linq;
using System.Reflection;

namespace Mobile.AlgoModel.Extensions {
    public static class MethodInfoExtensions {
        public static T TryGetAttribute<T>(this MethodInfo methodInfo) {
            // With no match, FirstOrDefault yields null, which is cast to T.
            return (T)methodInfo.GetCustomAttributes(typeof(T), false).FirstOrDefault();
        }
    }
}
