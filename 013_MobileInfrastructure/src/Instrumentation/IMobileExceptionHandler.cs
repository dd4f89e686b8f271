using JetBrains.Annotations;

namespace Mobile.Infrastructure.Instrumentation
{
    // NOTE: Mobile (not Base) specific implementation of SwitchableExceptionHandler
    public interface IMobileExceptionHandler
    {
        /// <summary>
        /// Handling is set up by Initialize, which is the only member exposed.
        /// </summary>
        void Initialize();
    }
}
