/*
 * Root bootstrapper contract with a StartInitialization method and an Initialization task
 * property.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Root
{
  public interface IRootBootstrapper
  {
    Task Initialization { get; }

    void StartInitialization();
  }
}
