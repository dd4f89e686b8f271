using System;
using System.Diagnostics;

namespace Mobile.Droid.miriNex.Logs
{
    public static class Helper
    {
        /// <summary>
        /// A getter naming who called the measured method, for a trace sub-name: invoked inside
        /// SystemTrace.Measure, which the measured method calls, it gives the frame after those two as
        /// "Type.Method" (null when the stack is shorter). The stack is walked only when the getter
        /// is invoked, i.e. only while tracing.
        /// </summary>
        public static Func<string> Info() => () =>
        {
            // Skipping this getter: 0 is the measuring method, 1 the measured one, 2 its caller.
            var frames = new StackTrace(1, false).GetFrames();
            var caller = frames.Length > 2 ? frames[2].GetMethod() : null;

            return caller == null ? null : $"{caller.DeclaringType?.Name}.{caller.Name}";
        };
    }
}
