/*
 * Contract that fills a container builder for the main container, given an independent singletons
 * collection.
 */
using Core.Container.Build;
using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;

namespace Mobile.Infrastructure {
  public interface IMainContainerFactory
  {
    void Create(IContainerBuilder builder, IndependentSingletonsCollection independentSingletonsCollection);
  }
}
