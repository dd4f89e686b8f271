/*
 * Joins the mobile dispatcher with UI-thread dispatching, its events and blocking marshalling; no
 * members of its own.
 */
namespace Mobile.ViewModels.Threading
{
  using Core.Framework.Extension.Threading;

  public interface IMobileUIThreadDispatcher : IMobileThreadDispatcher, IUIThreadDispatcher, IUIThreadDispatcherEvents, IBlockingUIThreadMarshaller
  {
  }
}
