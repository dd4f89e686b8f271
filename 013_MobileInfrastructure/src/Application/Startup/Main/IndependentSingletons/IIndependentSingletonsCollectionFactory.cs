/*
 * Factory contract that produces an IndependentSingletonsCollection through a parameterless
 * Create.
 */
namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
  public interface IIndependentSingletonsCollectionFactory
  {
    IndependentSingletonsCollection Create();
  }
}
