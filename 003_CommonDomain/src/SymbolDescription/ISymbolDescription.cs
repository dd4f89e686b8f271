/*
 * Read-only symbol description: HTML text, image bytes and the id of the symbol it belongs to.
 */
namespace Common.Domain.SymbolDescription
{
    public interface ISymbolDescription
    {
        string DescriptionHtml { get; }
        byte[] ImageByteArray { get; }
        long SymbolId { get; }
    }
}
