/*
 * Reasons a symbol lookup fails: the symbol was not found, or anything else.
 */
namespace Common.Domain.Symbols
{
    public enum GetSymbolError
    {
        SymbolNotFound,
        Other,
    }
}
