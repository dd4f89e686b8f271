/*
 * Starts main application initialization; BeginInitializeAsync returns void, so callers cannot
 * await it.
 */
namespace Mobile.Infrastructure.Application.Startup.Main
{
  public interface IMainApplicationInitializer
  {
    void BeginInitializeAsync();
  }
}
