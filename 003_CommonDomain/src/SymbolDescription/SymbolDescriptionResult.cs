/*
 * Carries a symbol description together with whether loading it succeeded.
 */
using Common.Domain.Promises;

namespace Common.Domain.SymbolDescription
{
    public class SymbolDescriptionResult : PromiseResult
    {
        public SymbolDescriptionResult(bool succeed, ISymbolDescription symbolDescription) : base(succeed)
        {
            SymbolDescription = symbolDescription;
        }

        /// <summary>
        /// Null when loading failed.
        /// </summary>
        public ISymbolDescription SymbolDescription { get; }
    }
}
