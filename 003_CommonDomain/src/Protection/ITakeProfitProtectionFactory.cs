/*
 * Builds an optional take-profit protection from an absolute or a relative value, both nullable.
 */
namespace Common.Domain.Protection
{
    public interface ITakeProfitProtectionFactory
    {
        TakeProfitProtection? CreateFromAbsoluteTakeProfit(decimal? absoluteTakeProfit);

        TakeProfitProtection? CreateFromRelativeTakeProfit(decimal? relativeTakeProfit);
    }
}
