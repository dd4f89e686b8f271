/*
 * Returns the application state as a string. Initialize takes the component container it draws
 * from.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState
{
    using Core.Container;

    public interface IApplicationDebugStateProvider
    {
        string GetApplicationState();

        void Initialize(IComponentContext container);
    }
}
