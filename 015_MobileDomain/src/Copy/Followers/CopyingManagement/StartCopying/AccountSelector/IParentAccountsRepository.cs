/*
 * Lists parent trader accounts with readiness status. FindParentAccount looks up the parent for a
 * follower, and AccountUpdated signals account changes.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface IParentAccountsRepository : IReadyStatusProvider
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }
        ICIdTraderAccount FindParentAccount(IFollower follower);
        event Action AccountUpdated;
    }
}
