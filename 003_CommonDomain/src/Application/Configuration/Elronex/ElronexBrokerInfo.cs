/*
 * Aggregates this broker's configuration: the broker id, the base URL, and whether mobile uses
 * frames. It also holds nested info objects for opening demo and live accounts, the personal area,
 * deposits and the profile, plus URLs for analysis and activity pings and a request client id.
 * Every value is set once in the constructor.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
    public class ElronexBrokerInfo : IElronexBrokerInfo
    {
        /// <summary>
        /// Demo and live account info share the IOpenAccountInfo type, so passing them in the wrong
        /// order would compile without error. ProfileInfo is taken as the concrete class, not
        /// through an interface.
        /// </summary>
        public ElronexBrokerInfo(string brokerId, bool useFramesInMobile, string elronexUrl, IOpenAccountInfo openDemoAccountInfo, IOpenAccountInfo openLiveAccountInfo, IMyElronexInfo myElronexInfo, IDepositInfo depositInfo, ProfileInfo profileInfo, string analysisUrl, string userActivityPingUrl, string requestClientId)
        {
            BrokerId = brokerId;
            UseFramesInMobile = useFramesInMobile;
            ElronexUrl = elronexUrl;
            OpenDemoAccountInfo = openDemoAccountInfo;
            MyElronexInfo = myElronexInfo;
            OpenLiveAccountInfo = openLiveAccountInfo;
            DepositInfo = depositInfo;
            ProfileInfo = profileInfo;
            AnalysisUrl = analysisUrl;
            UserActivityPingUrl = userActivityPingUrl;
            RequestClientId = requestClientId;
        }

        public bool UseFramesInMobile { get; }
        public string ElronexUrl { get; }
        public string BrokerId { get; }
        public IOpenAccountInfo OpenDemoAccountInfo { get; }
        public IMyElronexInfo MyElronexInfo { get; }
        public IOpenAccountInfo OpenLiveAccountInfo { get; }
        public IDepositInfo DepositInfo { get; }
        public ProfileInfo ProfileInfo { get; }
        public string AnalysisUrl { get; }
        public string UserActivityPingUrl { get; }
        public string RequestClientId { get; }
    }
}
