using System.Runtime.CompilerServices;
using Common.Domain.TrendBars;
using Mobile.ViewModels.Extensions;
using System.Diagnostics;

namespace Mobile.ViewModels.Chart
{
    public static class ChartLog
    {
        #region Methods

#if DEBUG
        private static readonly bool IsEnabled = false;
#else
        private static readonly bool IsEnabled = false;
#endif

        [Conditional("DEBUG")]
        public static void WriteLine(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
        }

        [Conditional("DEBUG")]
        public static void WriteMethodName(
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = ""
        )
        {
            if (!IsEnabled)
            {
                return;
            }

            if (!Debugger.IsAttached)
            {
                return;
            }

            string methodName = callerFilePath.GetFileNameWithoutExtension() + "." + callerMemberName;
        }

        #endregion
    }
}
