/*
 * Decides whether a trader account is the parent of a follower. It compares the account's trader
 * id, plant id and environment with the follower's parent parameters.
 */
namespace Mobile.Domain.Copy.Followers.Account
{
    using Core.Container.Attributes;
    using Common.Domain.CId.Account;

    [Export(InstanceKind.Single, typeof(IParentAccountCheckingService))]
    public class ParentAccountCheckingService : IParentAccountCheckingService
    {
        public bool CheckIfAccountIsParentForFollower(ICIdTraderAccount parent, IFollower follower)
        {
            // A follower without parent parameters has no parent, so every account is rejected.
            if (!follower.ParentAccountParameters.HasValue)
            {
                return false;
            }

            return CheckIfAccountIsMatchingParentParameters(parent, follower.ParentAccountParameters.Value);
        }

        public bool CheckIfAccountIsMatchingParentParameters(ICIdTraderAccount parent, ParentAccountParameters parameters)
        {
            return parent.TraderId == parameters.TraderId
                   && parent.PlantId == parameters.PlantId
                   && parent.Environment == parameters.Environment;
        }
    }
}
