namespace Mobile.ViewModels.Threading
{
  /// <summary>
  /// The events of the UI-thread dispatcher.
  /// </summary>
  public interface IUIThreadDispatcherEvents : IThreadDispatcherEvents
  {
  }
}
