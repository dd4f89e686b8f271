namespace Mobile.ViewModels.ValueSources.Threading
{
  using Common.Domain.ValueSources;

  public interface IUIThreadValueSourceFactory
  {
    /// <summary>
    /// Makes values from a main-thread source readable on the UI thread.
    /// </summary>
    IUIThreadValueSource<T> Create<T>(IValueSource<T> mainThreadValueSource);
  }
}
