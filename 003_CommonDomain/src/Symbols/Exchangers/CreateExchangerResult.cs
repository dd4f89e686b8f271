using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// The exchanger between two assets, or a failure when none could be built.
    /// </summary>
    public class CreateExchangerResult : PromiseResult
    {
        public CreateExchangerResult(bool succeed, IAssetExchanger exchanger) : base(succeed)
        {
            Exchanger = exchanger;
        }

        public IAssetExchanger Exchanger { get; }
    }
}
