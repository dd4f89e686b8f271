/*
 * Product name and version strings; IBuildConfiguration declares the same last three members.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IProductInfoProvider
    {
        string BrokerName { get; }
        string ApplicationName { get; }
        string TwoComponentVersion { get; }
        string RevisionNumber { get; }
    }
}
