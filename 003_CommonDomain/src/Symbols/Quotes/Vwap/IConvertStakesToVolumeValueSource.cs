/*
 * Marks a value source that yields an optional decimal, adding no members.
 */
using System;
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  public interface IConvertStakesToVolumeValueSource : IValueSourcePerDependency<Decimal?>
  {
  }
}
