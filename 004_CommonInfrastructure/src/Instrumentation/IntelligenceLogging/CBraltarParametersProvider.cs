/*
 * Holds the crash and troubleshooting report URLs and a cap on similar errors, all fixed at
 * construction. GetUrl chooses the target from the exact report description.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class CBraltarParametersProvider : ICBraltarParametersProvider
    {
        public const uint MaximumSimilarErrorsWithTestTools = 50;
        public const uint MaximumSimilarErrorsOnProd = 5;

        private readonly string _crashUrl;
        private readonly string _troubleshootingUrl;

        public CBraltarParametersProvider(string crashUrl, string troubleshootingUrl, bool isTestToolsEnabled)
        {
            _troubleshootingUrl = troubleshootingUrl;
            _crashUrl = crashUrl;

            // With test tools enabled the cap is 50, and otherwise it is 5.
            MaximumSimilarErrorsSent = isTestToolsEnabled ? MaximumSimilarErrorsWithTestTools : MaximumSimilarErrorsOnProd;
        }

        public string GetUrl(string description)
        {
            // The string comparison is exact and case-sensitive. Only this precise text selects
            // the troubleshooting URL; any other description, null included, gets the crash URL.
            if (description == "Troubleshooting information")
            {
                return _troubleshootingUrl;
            }

            return _crashUrl;
        }

        public uint MaximumSimilarErrorsSent { get; }
    }
}
