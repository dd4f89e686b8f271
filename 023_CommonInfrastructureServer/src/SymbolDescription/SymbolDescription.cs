/*
 * Immutable value holding one symbol's id, logo bytes and HTML description; the constructor's logo
 * and description arguments are exposed as ImageByteArray and DescriptionHtml.
 */
using Common.Domain.SymbolDescription;

namespace Common.Infrastructure.Server.SymbolDescription
{
    public class SymbolDescription : ISymbolDescription
    {
        public SymbolDescription(long symbolId, byte[] symbolLogo, string longDescription)
        {
            SymbolId = symbolId;
            ImageByteArray = symbolLogo;
            DescriptionHtml = longDescription;
        }
        #region ISymbolDescription Implementation
        public string DescriptionHtml { get; }

        public byte[] ImageByteArray { get; }

        public long SymbolId { get; }
        #endregion
    }
}
