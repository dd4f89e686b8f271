/*
 * Turns an optional UTC time into a user-offset time, either as a thread-safe view model or as a
 * per-dependency source.
 */
namespace Mobile.ViewModels.ValueSources
{
  using System;
  using Common.Domain.ValueSources;
  using ValueSources.Threading;

  public interface IUserOffsetTimeValueSourceFactory
  {
    IThreadSafeValueSourceViewModel<DateTime?> CreateViewModel(DateTime? utcDateTime);

    IValueSourcePerDependency<DateTime?> CreateValueSource(DateTime? utcDateTime);
  }
}
