namespace Common.Domain.Application.Configuration.Elronex
{
    public interface IElronexBuildConfiguration
    {
        /// <summary>
        /// ElronexBrokerInfo is relevant only when this flag is true.
        /// </summary>
        bool IsElronexBroker { get; }
        IElronexBrokerInfo ElronexBrokerInfo { get; }
    }
}
