/*
 * A process-wide switch for test-only assertions. Initialize must run before AreEnabled or Assert
 * is used, otherwise NotInitializedException is thrown. When enabled, Assert throws
 * FailOnlyIfTestToolsEnabledException on a false condition; when disabled, it does nothing.
 */
using Core.Framework.Extension.Exceptions;

namespace Core.Framework.Extension.Instrumentation
{
    public static class TestTools
    {
        private static bool _initialized;

        private static bool _enabled;

        public static bool AreEnabled
        {
            get
            {
                ThrowExceptionIfNotInitialized();
                return _enabled;
            }
            private set
            {
                _enabled = value;
            }
        }

        public static void Initialize(bool areEnabled)
        {
            // The switch is stored before the initialized flag is set; calling Initialize again
            // simply overwrites it.
            AreEnabled = areEnabled;
            _initialized = true;
        }

        public static void Assert(bool condition, string message)
        {
            ThrowExceptionIfNotInitialized();
            if (!AreEnabled)
            {
                return;
            }

            if (!condition)
            {
                throw new FailOnlyIfTestToolsEnabledException(message);
            }
        }

        private static void ThrowExceptionIfNotInitialized()
        {
            if (!_initialized)
            {
                throw new NotInitializedException("TestTools are not initialized");
            }
        }
    }
}
