/*
 * Contract for the main bootstrapper's initialization strategy, with a single StartInitialization
 * method.
 */
namespace Mobile.Infrastructure.Application.Startup.Main
{
  public interface IMainBootstrapperInitializationStrategy
  {
    void StartInitialization();
  }
}
