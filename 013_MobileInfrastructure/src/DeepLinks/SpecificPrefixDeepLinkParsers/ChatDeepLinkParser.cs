/*
 * Resolves a chat path to the chat app's back stack, gated by a build flag. The path itself is
 * never inspected. When IsChatWithBrokerEnabled is true, any link routed here opens the chat app.
 * Otherwise it logs an error and throws InvalidDeepLinkException, which the universal parser
 * catches and reports as an unparsed link.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    [Export(InstanceKind.Single, typeof(IChatDeepLinkParser))]
    public class ChatDeepLinkParser : SpecificPrefixDeepLinkParserBase, IChatDeepLinkParser
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChatDeepLinkParser");
        public const string Prefix = "chat";
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Lazy, so the back-stack service is resolved only when a chat link arrives with chat
        /// enabled.
        /// </summary>
        private readonly Lazy<IMultiAppBackStackService> _multiAppBackStackService;

        public ChatDeepLinkParser(IBuildConfiguration buildConfiguration,
            Lazy<IMultiAppBackStackService> multiAppBackStackService)
        {
            _buildConfiguration = buildConfiguration;
            _multiAppBackStackService = multiAppBackStackService;
        }

        protected override Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            // Returns the service's task as is; the base class awaits it and still rejects a null
            // back stack.
            if (_buildConfiguration.IsChatWithBrokerEnabled)
                return _multiAppBackStackService.Value.GetBackStack(AppKind.Chat, null,
                    publicCancellationToken);

            _logger.Error("Get chat deep link when chat with broker is not enabled");
            throw new InvalidDeepLinkException("Get chat deep link when chat with broker is not enabled");
        }
    }
}
