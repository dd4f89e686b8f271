/*
 * Creates a per-dependency formatted string source for a UTC date and time.
 */
namespace Mobile.ViewModels.ValueSources
{
  using System;
  using Common.Domain.ValueSources;

  public interface IUserTimeFormattedValueSourceFactory
  {
    IValueSourcePerDependency<string> Create(DateTime utcDateTime);
  }
}
