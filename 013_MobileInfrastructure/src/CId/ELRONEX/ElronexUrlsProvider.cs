/*
 * Builds the final broker page URLs by getting a template from IElronexUrlTemplatesProvider and
 * passing it, with the one-time token, to IElronexUrlsFormatter.
 */
using Common.Domain.Account;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexUrlsProvider : IElronexUrlsProvider
    {
        private readonly IElronexUrlsFormatter _urlsFormatter;
        private readonly IElronexUrlTemplatesProvider _urlTemplatesProvider;

        public ElronexUrlsProvider(IElronexUrlTemplatesProvider urlTemplatesProvider, IElronexUrlsFormatter urlsFormatter)
        {
            _urlTemplatesProvider = urlTemplatesProvider;
            _urlsFormatter = urlsFormatter;
        }

        public string GetCreateAccountUrl(EnvironmentType environmentType, string oneTimeToken)
        {
            // HasChars on the token decides whether the with-token template is requested, so the
            // create-account page can open with or without a token.
            string urlTemplate = _urlTemplatesProvider.GetCreateAccountUrlTemplate(environmentType, oneTimeToken.HasChars());
            return _urlsFormatter.Format(urlTemplate, oneTimeToken);
        }

        /// <summary>
        /// Unlike create-account, this template does not depend on whether a token is present.
        /// </summary>
        public string GetMyELRONEXUrl(string oneTimeToken)
        {
            string urlTemplate = _urlTemplatesProvider.GetMyELRONEXUrlTemplate();
            return _urlsFormatter.Format(urlTemplate, oneTimeToken);
        }

        public string GetQuickDepositUrl(string oneTimeToken)
        {
            string urlTemplate = _urlTemplatesProvider.GetQuickDepositUrlTemplate();
            return _urlsFormatter.Format(urlTemplate, oneTimeToken);
        }
    }
}
