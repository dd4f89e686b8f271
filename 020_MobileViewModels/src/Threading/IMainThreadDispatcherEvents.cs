namespace Mobile.ViewModels.Threading
{
  /// <summary>
  /// The events of the main-thread dispatcher.
  /// </summary>
  public interface IMainThreadDispatcherEvents : IThreadDispatcherEvents
  {
  }
}
