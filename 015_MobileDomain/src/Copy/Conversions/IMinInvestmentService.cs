/*
 * Calculates a minimum investment as a nullable decimal. It works either from an existing follower
 * or from a trader account paired with a strategy provider, and each overload takes a cancellation
 * token.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Conversions
{
    public interface IMinInvestmentService
    {
        Task<decimal?> CalculateMinInvestment(IFollower follower, IPublicCancellationToken cancellationToken);
        Task<decimal?> CalculateMinInvestment(ICIdTraderAccount traderAccount, IStrategyProvider provider, IPublicCancellationToken cancellationToken);
    }
}
