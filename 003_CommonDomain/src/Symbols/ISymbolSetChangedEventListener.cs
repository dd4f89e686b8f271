/*
 * Callback with no arguments for a change in the set of symbols.
 */
namespace Common.Domain.Symbols
{
    public interface ISymbolSetChangedEventListener
    {
        void OnSymbolSetChanged();
    }
}
