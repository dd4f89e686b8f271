/*
 * Wraps a value source of any type in a thread-safe value source view model.
 */
namespace Mobile.ViewModels.ValueSources.Threading
{
  using Common.Domain.ValueSources;

  public interface IThreadSafeValueSourceViewModelFactory
  {
    IThreadSafeValueSourceViewModel<T> Create<T>(IValueSource<T> valueSource);
  }
}
