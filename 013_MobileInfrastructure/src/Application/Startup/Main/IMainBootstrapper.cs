/*
 * Contract for the main bootstrapper, with a single Initialize method.
 */
namespace Mobile.Infrastructure.Application.Startup.Main
{
  public interface IMainBootstrapper
  {
    void Initialize();
  }
}
