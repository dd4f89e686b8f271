/*
 * Sends deposit and withdrawal requests for a copy-trading follower and maps each reply onto a
 * small result enum. Both request methods follow the same order: assert the main thread, check
 * readiness, create a per-follower account provider, read the account, and use its deposit
 * currency digits as the precision when converting the decimal amount into a proto money value.
 * Each request is then sent through the copy communicator. Success or failure is turned into an
 * enum value, so a failed server reply does not reach the caller as an exception.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Infrastructure.Copy.Followers.FundsManagement;

[Export(InstanceKind.Single, "Copy", typeof(IFollowerFundsManagementRequestService))]
public class FollowerFundsManagementRequestService : ReadyStatusWrapper, IFollowerFundsManagementRequestService
{
    private readonly ICopyCommunicator _communicator;
    private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;

    /// <summary>
    /// The communicator is also passed to the base class, which supplies the IsReady flag that
    /// CheckIsReady tests.
    /// </summary>
    public FollowerFundsManagementRequestService(ICopyCommunicator communicator, IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory) : base(communicator)
    {
        _communicator = communicator;
        _followerAccountProviderFactory = followerAccountProviderFactory;
    }

    public async Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
    {
        ThreadAssert.IsMain();
        
        CheckIsReady();

        // A new account provider is created on every call and disposed when the method exits,
        // whether it returns or throws; it is used here only to read the account's deposit
        // currency digits.
        using var accountProvider = _followerAccountProviderFactory.Create(follower);

        var account = await accountProvider.GetAsync(cancellationToken);

        // NewWay is set to true on both deposit and withdrawal requests, and the follower's Id
        // identifies the target.
        var protoJmDepositInvestmentReq = new ProtoJMDepositInvestmentReq
        {
            Amount = amount.ToProtoMoneyWithPrecision(account.DepositCurrencyDigits),
            StrategyFollowerId = follower.Id,
            NewWay = true
        };

        var resultTask = await _communicator.SendRequestAsTask<ProtoJMDepositInvestmentRes>(protoJmDepositInvestmentReq, cancellationToken.SystemThreadingToken);

        if (resultTask.Succeed)
        {
            return DepositInvestmentResult.Success;
        }

        // Deposit failures are classified by error code: a null error or any code other than this
        // one yields UnspecifiedError.
        return resultTask.Error?.ErrorCode == "JM_NOT_ENOUGH_MONEY"
            ? DepositInvestmentResult.NotEnoughMoney
            : DepositInvestmentResult.UnspecifiedError;
    }

    public async Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
    {
        ThreadAssert.IsMain();
        
        CheckIsReady();

        using var accountProvider = _followerAccountProviderFactory.Create(follower);

        var account = await accountProvider.GetAsync(cancellationToken);

        var protoJmWithdrawInvestmentReq = new ProtoJMWithdrawInvestmentReq
        {
            Amount = amount.ToProtoMoneyWithPrecision(account.DepositCurrencyDigits),
            StrategyFollowerId = follower.Id,
            NewWay = true
        };

        var resultTask = await _communicator.SendRequestAsTask<ProtoJMWithdrawInvestmentRes>(protoJmWithdrawInvestmentReq, cancellationToken.SystemThreadingToken);

        if (resultTask.Succeed)
        {
            return WithdrawInvestmentResult.Success;
        }

        // Withdrawal failures are classified by a case-sensitive substring of the error
        // description, not by a code; a null error or description, or any other text, yields
        // UnspecifiedError.
        if (resultTask.Error?.Description != null && resultTask.Error.Description.Contains("Insufficient funds"))
        {
            return WithdrawInvestmentResult.InsufficientFunds;
        }
        
        return WithdrawInvestmentResult.UnspecifiedError;
    }

    /// <summary>
    /// Throws instead of sending when the service is not ready; both request methods call this
    /// after the main-thread assertion and before any account lookup.
    /// </summary>
    private void CheckIsReady()
    {
        if (!IsReady)
        {
            throw new InvalidOperationException("FollowerFundsManagementRequestService is not ready");
        }
    }
}
