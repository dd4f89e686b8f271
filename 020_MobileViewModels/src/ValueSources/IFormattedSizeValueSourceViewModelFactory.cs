/*
 * Creates a thread-safe view model holding a formatted string for a size of a symbol.
 */
namespace Mobile.ViewModels.ValueSources
{
  using Common.Domain.Sizes;
  using Common.Domain.Symbols;
  using Threading;

  public interface IFormattedSizeValueSourceViewModelFactory
  {
    IThreadSafeValueSourceViewModel<string> Create(ISymbol symbol, Size size);
  }
}
