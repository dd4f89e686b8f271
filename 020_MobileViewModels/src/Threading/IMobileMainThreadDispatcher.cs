/*
 * Joins the mobile dispatcher with main-thread dispatching, its events and blocking marshalling;
 * no members of its own.
 */
namespace Mobile.ViewModels.Threading
{
  using Core.Framework.Extension.Threading;

  public interface IMobileMainThreadDispatcher : IMobileThreadDispatcher, IMainThreadDispatcher, IMainThreadDispatcherEvents, IBlockingMainThreadMarshaller
  {
  }
}
