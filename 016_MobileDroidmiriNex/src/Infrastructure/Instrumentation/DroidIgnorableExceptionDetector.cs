/*
 * Treats an exception as ignorable only when it is a Java RuntimeException whose text contains "No
 * WebView installed". Managed exceptions and any other Java error return false.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidIgnorableExceptionDetector
    {
        public static bool IsExceptionIgnorable(System.Exception exception)
        {
            return (IsExpectedWebViewException(exception));
        }

        private static bool IsExpectedWebViewException (System.Exception exception)
        {
            var javaException = exception as Java.Lang.RuntimeException;
            return javaException != null && javaException.ToString (). Contains ("No WebView installed");
        }

    }

}
