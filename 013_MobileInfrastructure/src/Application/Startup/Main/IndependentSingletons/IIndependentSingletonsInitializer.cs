/*
 * Begins initializing a collection of independent singletons and returns an array of tasks to
 * await.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
  public interface IIndependentSingletonsInitializer
  {
    Task[] BeginInitializationAsync(IndependentSingletonsCollection singletonsCollection);
  }
}
