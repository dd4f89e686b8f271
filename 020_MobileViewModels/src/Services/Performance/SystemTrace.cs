/*
 * Provides static tracing scopes: after Initialize supplies a platform tracer, Measure returns a
 * disposable that CommonSystemTrace creates under a name built from the caller's file name, member
 * name and an optional sub-name. Before initialization, or while the platform tracer reports
 * itself unavailable, Measure returns an empty disposable, so callers can wrap code in a using
 * block either way.
 */
using System;
using System.Runtime.CompilerServices;
using Common.Domain.Performance;
using JetBrains.Annotations;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Services.Performance
{
    public class SystemTrace
    {
        /// <summary>
        /// Shared by all callers and null until Initialize is called.
        /// </summary>
        private static IPlatformSpecificSystemTrace _platformSpecificSystemTrace;

        public static void Initialize(IPlatformSpecificSystemTrace platformSpecificSystemTrace)
        {
            _platformSpecificSystemTrace = platformSpecificSystemTrace;
            CommonSystemTrace.Initialize(_platformSpecificSystemTrace);
        }

        /// <summary>
        /// The getter is invoked only when tracing is available, so an expensive sub-name is not
        /// built otherwise.
        /// </summary>
        public static IDisposable Measure(Func<string> subNameGetter,
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            SystemTraceLoggingMode loggingMode = SystemTraceLoggingMode.All)
        {
            if (_platformSpecificSystemTrace == null || !_platformSpecificSystemTrace.IsAvailable)
                return Core.Framework.Extension.Disposables.EmptyDisposable.Instance;

            return MeasurePrivate(callerFilePath, callerMemberName, loggingMode, subNameGetter?.Invoke());
        }

        public static IDisposable Measure(string subName = null,
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            SystemTraceLoggingMode loggingMode = SystemTraceLoggingMode.All)
        {
            if (_platformSpecificSystemTrace == null || !_platformSpecificSystemTrace.IsAvailable)
                return Core.Framework.Extension.Disposables.EmptyDisposable.Instance;

            return MeasurePrivate(callerFilePath, callerMemberName, loggingMode, subName);
        }

        private static IDisposable MeasurePrivate(string callerFilePath, string callerMemberName,
            SystemTraceLoggingMode loggingMode, string subName)
        {
            var fullName = GetFullName(callerFilePath, callerMemberName, subName);
            // Null only when the caller information is empty and no sub-name was given.
            if (fullName == null)
                return Core.Framework.Extension.Disposables.EmptyDisposable.Instance;

            return CommonSystemTrace.Measure(fullName, loggingMode);
        }

        [CanBeNull]
        private static string GetFullName(string callerFilePath, string callerMemberName, string subName)
        {
            // The caller attributes are filled in by the compiler; when either one is empty, the
            // sub-name alone becomes the name.
            if (callerFilePath == "" || callerMemberName == "")
                return subName;

            // For example, file path src/Chart/ChartViewModel.cs, member Load and sub-name Draw
            // give ChartViewModel.Load.Draw.
            var className = System.IO.Path.GetFileNameWithoutExtension(callerFilePath);
            var fullName = $"{className}.{callerMemberName}";
            if (subName != null)
                fullName += $".{subName}";

            return fullName;
        }
    }
}
