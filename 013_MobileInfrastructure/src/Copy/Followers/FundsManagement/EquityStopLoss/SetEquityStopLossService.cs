/*
 * Sets or removes a follower's equity stop loss over the copy connection and turns the reply into
 * a result code. SetAsync requires the service to be ready. It reads the follower's account for
 * its deposit currency digits, converts the desired equity with that precision and sends the
 * request. A null equity is sent as 0 and is reported as a removal when the reply succeeds. The
 * reply is classified by type: the expected response means success, one exact error description
 * means an invalid threshold, and anything else is an unknown error.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;

namespace Mobile.Infrastructure.Copy.Followers.FundsManagement.EquityStopLoss;

[Export(InstanceKind.Single, "Copy", typeof(ISetEquityStopLossService))]
public class SetEquityStopLossService : ReadyStatusWrapper, ISetEquityStopLossService
{
    private readonly ICopyCommunicator _communicator;
    private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;

    public SetEquityStopLossService(ICopyCommunicator communicator, IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory) : base(communicator)
    {
        ThreadAssert.IsMain();
        
        _communicator = communicator;
        _followerAccountProviderFactory = followerAccountProviderFactory;
    }

    public async Task<SetEquityThresholdResult> SetAsync(decimal? equityValue, IFollower follower, IPublicCancellationToken cancellationToken)
    {
        ThreadAssert.IsMain();
        
        // Throws rather than returning a result code, so callers must check readiness before
        // calling.
        if(!IsReady)
            throw new InvalidOperationException("SetEquityStopLossService is not Ready");

        // The account provider is created per call and disposed when SetAsync returns or throws.
        using var accountProvider = _followerAccountProviderFactory.Create(follower);
        
        var followerAccount = await accountProvider.GetAsync(cancellationToken);

        // Example: a null equity gives a threshold of 0. Otherwise the value is converted using
        // the account's deposit currency digits.
        var thresholdValue = equityValue?.ToProtoMoneyWithPrecision(followerAccount.DepositCurrencyDigits) ?? 0;
        
        var protoRequest = new ProtoJMSetMirroringEquitySLReq
        {
            AccountSlEquityThreshold = thresholdValue,
            PlantId = follower.PlantId,
            TraderLogin = follower.TraderLogin,
            NewWay = true
        };
    
        var requestResult = await _communicator.SendRequestAsTask<object>(protoRequest, cancellationToken);
        
        return GetResult(requestResult, equityValue);
    }

    private static SetEquityThresholdResult GetResult(RequestResult<object> requestResult, decimal? desiredEquityValue)
    {
        var resultCode = GetResultCode(requestResult, desiredEquityValue);
        // The result carries the requested value as given, not anything read back from the reply.
        return new SetEquityThresholdResult(resultCode, desiredEquityValue);
    }

    private static SetEquityThresholdResultCode GetResultCode(RequestResult<object> requestResult,
        decimal? desiredEquityValue)
    {
        requestResult.Succeed.ForcePropertyGetter();

        switch(requestResult.Response)
        {
            case ProtoJMSetMirroringEquitySLRes:
                // The success case depends only on what was asked. A null request reads as a
                // removal, and any value reads as a set.
                return desiredEquityValue switch
                {
                    null => SetEquityThresholdResultCode.RemovedSuccessfully,
                    _ => SetEquityThresholdResultCode.SetSuccessfully
                };
            // Only an error with exactly this description becomes InvalidEquityThreshold; every
            // other error, and any other response, falls through to UnknownError.
            case Core.Connection.Protobuf.Common.ProtoErrorRes { Description: "Invalid Equity Threshold was specified" }:
                return SetEquityThresholdResultCode.InvalidEquityThreshold;
            default:
                return SetEquityThresholdResultCode.UnknownError;
        }
    }
}
