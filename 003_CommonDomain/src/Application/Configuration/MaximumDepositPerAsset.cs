/*
 * Pairs an asset name with its maximum deposit amount. Both are stored as given, without
 * validation.
 */
namespace Common.Domain.Application.Configuration
{
    public class MaximumDepositPerAsset
    {
        public MaximumDepositPerAsset(string assetName, decimal maximumDeposit)
        {
            AssetName = assetName;
            MaximumDeposit = maximumDeposit;
        }

        public string AssetName { get; }
        public decimal MaximumDeposit { get; }
    }
}
