/*
 * A single entry point that initializes the minimum log level.
 */
namespace Mobile.ViewModels.Instrumentation
{
    public interface IMinimumLogLevelInitializationService
    {
        void Initialize();
    }
}
