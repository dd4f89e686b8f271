using System;

namespace Mobile.ViewModels.Exceptions
{
    /// <summary>
    /// Thrown on purpose by the test tools inside a task nobody observes, to check the handling of
    /// unobserved task exceptions; the crash reporting treats it as harmless.
    /// </summary>
    public class UnobservedTaskExceptionToBeHandled : Exception
    {
        public UnobservedTaskExceptionToBeHandled()
            : base("Unobserved task exception raised by the test tools")
        {
        }
    }
}
