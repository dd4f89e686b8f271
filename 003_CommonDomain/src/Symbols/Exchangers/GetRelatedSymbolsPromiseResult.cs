using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Completion of loading the symbols an exchanger converts through.
    /// </summary>
    public class GetRelatedSymbolsPromiseResult : PromiseResult
    {
        public GetRelatedSymbolsPromiseResult(bool succeed) : base(succeed)
        {
        }
    }
}
