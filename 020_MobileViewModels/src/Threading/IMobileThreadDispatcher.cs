namespace Mobile.ViewModels.Threading
{
  using Core.Framework.Extension.Threading;

  /// <summary>
  /// A dispatcher of one of the app's threads that also reports what it schedules and runs, and
  /// can run an action while the caller waits.
  /// </summary>
  public interface IMobileThreadDispatcher : IThreadDispatcher, IThreadDispatcherEvents, IBlockingThreadMarshaller
  {
  }
}
