/*
 * Fills in a follower's parent account parameters from the copy account that belongs to it, if
 * that account has a parent.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Copy.Followers
{
    [Export(InstanceKind.Single, typeof(IFollowerParentAccountParametersInitService))]
    public class FollowerParentAccountParametersInitService : IFollowerParentAccountParametersInitService
    {
        private readonly ICopyAccountsRepository _copyAccountsRepository;

        public FollowerParentAccountParametersInitService(ICopyAccountsRepository copyAccountsRepository)
        {
            _copyAccountsRepository = copyAccountsRepository;
        }

        public void TryInitParentAccountParameters(IFollower follower)
        {
            // SingleOrDefault throws when more than one account matches the follower.
            var account = _copyAccountsRepository.Accounts.SingleOrDefault(account => account.IsTraderAccountFor(follower));
            // No matching account, or no parent id, leaves the follower unchanged and raises no
            // error.
            if (account?.ParentAccountId == null)
                return;

            // The plant id and environment come from the follower's own matching account, not from
            // the parent account.
            var parameters = new ParentAccountParameters(account.ParentAccountId.Value, account.PlantId, account.Environment);
            follower.SetParentAccountParameters(parameters);
        }
    }
}
