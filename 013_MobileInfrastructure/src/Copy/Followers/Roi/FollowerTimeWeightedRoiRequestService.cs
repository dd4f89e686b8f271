/*
 * Requests time-weighted ROI for a follower's trading account through the copy communicator.
 * LoadRoiAsync turns a StrategyRoiPeriod into a time window ending at the given time and returns
 * the translated ROI points. LoadAllTimeRoiAsync asks for a single all-time figure, sent in cents,
 * and converts it to money. Both methods must run on the main thread, and both return null when
 * the request is cancelled or the server does not report success.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Roi;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Copy.Followers.Roi;

[Export(InstanceKind.Single, "Copy", typeof(IFollowerTimeWeightedRoiRequestService))]
public class FollowerTimeWeightedRoiRequestService : ReadyStatusWrapper, IFollowerTimeWeightedRoiRequestService
{
    private readonly ICopyCommunicator _communicator;
    private readonly IFollowerTimeWeightedRoiTranslator _roiTranslator;

    public FollowerTimeWeightedRoiRequestService(ICopyCommunicator communicator, IFollowerTimeWeightedRoiTranslator roiTranslator) : base(communicator)
    {
        ThreadAssert.IsMain();

        _communicator = communicator;
        _roiTranslator = roiTranslator;
    }
    
    public async Task<ITimeWeightedRoi[]> LoadRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to, IPublicCancellationToken publicCancellationToken)
    {
        ThreadAssert.IsMain();

        // The strategy creation time is needed only for the All period; a missing strategy details
        // object leaves it null.
        var strategyCreationTime = follower.StrategyProvider.Details?.CreationUtcTime;
        var timeSpan = CreateTimeSpan(strategyRoiPeriod, strategyCreationTime, to);

        // The start of the window is truncated to midnight, while the end keeps its exact time.
        // For example, OneWeek ending on day 10 at 15:30 starts at 00:00 on day 3. Both bounds are
        // sent as milliseconds since 1970.
        var request = new ProtoJMTWRoiByTraderReq
        {
            FromTimestamp = to.Subtract(timeSpan).Date.GetTotalMillisecondsFrom1970(),
            ToTimestamp = to.GetTotalMillisecondsFrom1970(),
        };

        // The request carries a list of traders; this method always adds exactly one, built from
        // the follower's plant, login and environment.
        request.Trader.Add(new ProtoJMTrader
        {
            PlantId = follower.PlantId,
            TraderLogin = follower.TraderLogin,
            Environment = follower.Environment
        });

        var response = await _communicator.SendRequestAsTask<ProtoJMTWRoiByTraderRes>(request, publicCancellationToken).HandleCancellation();
        // A null response, a cancelled token or an unsuccessful reply all collapse into a null
        // result, so callers cannot tell these cases apart.
        if (publicCancellationToken.IsCanceled || response?.Succeed != true)
        {
            return null;
        }
        
        return response.Response.Roi
            .Select(_roiTranslator.ToDomain)
            .ToArray();
    }

    public async Task<decimal?> LoadAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken)
    {
        ThreadAssert.IsMain();
        
        var protoJmGetAllTimeTwRoiByTraderReq = new ProtoJMGetAllTimeTWRoiByTraderReq
        {
            PlantId = follower.PlantId,
            TraderLogin = follower.TraderLogin,
        };

        var response = await _communicator.SendRequestAsTask<ProtoJMGetAllTimeTWRoiByTraderRes>(protoJmGetAllTimeTwRoiByTraderReq,
                publicCancellationToken)
            .HandleCancellation();
        if (publicCancellationToken.IsCanceled || response?.Succeed != true)
        {
            return null;
        }
        
        // The server sends the all-time ROI in cents, and it is converted to a money decimal here.
        return response.Response.TraderAllTimeTWRoi.ToMoneyFromCents();
    }
    
    private static TimeSpan CreateTimeSpan(StrategyRoiPeriod strategyRoiPeriod, 
        DateTime? strategyCreationUtcTime, 
        DateTime to)
    {
        // For the All period, the window runs from the strategy's creation time to the end time.
        // If the creation time is unknown, the window is zero, so the request covers only from
        // midnight of the end day up to the end time.
        var timeSpanAll = strategyCreationUtcTime == null ? TimeSpan.Zero : (to - strategyCreationUtcTime.Value);
        
        // The fixed periods use calendar-free day counts: a month is 30 days and a year is 365.
        // Any unlisted enum value throws.
        return strategyRoiPeriod switch
        {
            StrategyRoiPeriod.OneDay => TimeSpan.FromDays(1),
            StrategyRoiPeriod.OneWeek => TimeSpan.FromDays(7),
            StrategyRoiPeriod.OneMonth => TimeSpan.FromDays(30),
            StrategyRoiPeriod.ThreeMonths => TimeSpan.FromDays(90),
            StrategyRoiPeriod.SixMonths => TimeSpan.FromDays(180),
            StrategyRoiPeriod.OneYear => TimeSpan.FromDays(365),
            StrategyRoiPeriod.All => timeSpanAll,
            _ => throw new InvalidOperationException()
        };
    }
}
