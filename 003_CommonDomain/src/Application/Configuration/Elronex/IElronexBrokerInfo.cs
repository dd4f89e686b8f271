/*
 * Broker settings for the Elronex build: a base URL and broker id, link sets for the personal
 * area, demo and live account opening, deposit and profile, plus analysis and activity-ping URLs.
 * UseFramesInMobile picks between the Frame and plain URL variants.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
    public interface IElronexBrokerInfo
    {
        bool UseFramesInMobile { get; }

        string ElronexUrl { get; }

        string BrokerId { get; }

        IMyElronexInfo MyElronexInfo { get; }

        IOpenAccountInfo OpenDemoAccountInfo { get; }

        IOpenAccountInfo OpenLiveAccountInfo { get; }

        IDepositInfo DepositInfo { get; }

        ProfileInfo ProfileInfo { get; }

        string AnalysisUrl { get; }

        string UserActivityPingUrl { get; }

        string RequestClientId { get; }
    }
}
