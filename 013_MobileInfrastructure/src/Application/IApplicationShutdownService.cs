/*
 * Contract with a single Execute method that shuts the application down.
 */
namespace Mobile.Infrastructure.Application
{
  public interface IApplicationShutdownService
  {
    void Execute();
  }
}
