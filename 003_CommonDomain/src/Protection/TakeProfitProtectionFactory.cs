/*
 * Injectable wrapper over the TakeProfitProtection factory methods, exported both as its own type
 * and as its interface. Each method forwards unchanged and returns null for a null input.
 */
using Core.Container.Attributes;

namespace Common.Domain.Protection
{
    [Export(InstanceKind.PerDependency, typeof(TakeProfitProtectionFactory), typeof(ITakeProfitProtectionFactory))]
    public class TakeProfitProtectionFactory : ITakeProfitProtectionFactory
    {
        public TakeProfitProtection? CreateFromAbsoluteTakeProfit(decimal? absoluteTakeProfit)
        {
            return TakeProfitProtection.FromAbsoluteTakeProfit(absoluteTakeProfit);
        }

        public TakeProfitProtection? CreateFromRelativeTakeProfit(decimal? relativeTakeProfit)
        {
            return TakeProfitProtection.FromRelativeTakeProfit(relativeTakeProfit);
        }
    }
}
