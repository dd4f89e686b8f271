using Common.Domain.ValueSources;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// The account equity converted to USD; null while it cannot be worked out.
    /// </summary>
    public interface IAccountEquityInUsdValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
