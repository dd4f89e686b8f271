/*
 * Gives a URL for a description and the maximum number of similar errors sent.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    public interface ICBraltarParametersProvider
    {
        string GetUrl(string description);

        uint MaximumSimilarErrorsSent { get; }
    }
}
