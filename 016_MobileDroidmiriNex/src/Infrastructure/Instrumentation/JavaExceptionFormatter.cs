using System.Text;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    /// <summary>
    /// A short digest of a Java throwable for the log: its type and message, then one "Caused by"
    /// line per cause down the chain, then the stack trace of the throwable itself.
    /// </summary>
    public static class JavaExceptionFormatter
    {
        public static string Format(Java.Lang.Throwable throwable)
        {
            if (throwable == null)
                return "Java exception: null";

            var builder = new StringBuilder("Java exception: ");
            var isFirst = true;
            foreach (var exception in throwable.EnumerateInnerExceptions())
            {
                if (!isFirst)
                    builder.Append("Caused by: ");

                builder.Append(exception.GetType().FullName).Append(": ").AppendLine(exception.Message);
                isFirst = false;
            }

            if (throwable.StackTrace != null)
                builder.AppendLine(throwable.StackTrace);

            return builder.ToString();
        }
    }
}
