/*
 * Registers Elronex-specific implementations with the container builder passed to
 * RegisterServices. These cover CId authentication, position value sources, URL and language
 * handling, one-time tokens, request initialization and activity pings. All but one are single
 * instances, and most are bound to Elronex-only interfaces.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.CId.ELRONEX;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Connection.Managers;
using Mobile.Infrastructure.Connection.Managers.Elronex;
using Mobile.Infrastructure.Repositories.Positions.Calculations.ValueSources.Elronex;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.Promises;
using Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources;
using Common.Domain.CId.Authentication;
using Mobile.Domain.CId;

namespace Mobile.Infrastructure
{
	/// <summary>
	/// Registers services for Elronex. IShowCreateAccountPageIfNoTradingAccountsService and
	/// IForgotCIdPasswordService are also registered by the mobile AssemblyModule. Which
	/// implementation resolves depends on how the container handles the repeated registration.
	/// </summary>
	public class AssemblyModuleForElronex : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
         	// These three supply Elronex versions for shared CId authentication interfaces: the
         	// error translator, the proto auth request factory and the token result factory.
         	builder.RegisterSingleInstance<ElronexAuthenticationErrorTranslator, ICIdAuthenticationErrorTranslator>();
            builder.RegisterSingleInstance<ElronexCIdProtoAuthRequestsFactory, ICIdProtoAuthRequestsFactory>();
            builder.RegisterSingleInstance<ElronexTokenAuthenticationResultFactory, ICIdTokenAuthenticationResultFactory>();

            // The type and interface names differ: requests for
            // IPositionSpotValuesValueSourceFactory are served by the VWAP value source factory.
            builder.RegisterSingleInstance<PositionVwapValuesValueSourceFactory, IPositionSpotValuesValueSourceFactory>();

            builder.RegisterSingleInstance<ElronexShowCreateAccountPageIfNoTradingAccountsService, IShowCreateAccountPageIfNoTradingAccountsService>();

            //CId
		    builder.RegisterInstancePerDependency<ElronexCIdLogoutPromise, ICIdLogoutPromise>();

		    builder.RegisterSingleInstance<ElronexBrowserService, IElronexBrowserService>();

		    // The URL provider, template provider, template picker and formatter, followed by the
		    // language provider and translator, are each bound to their own Elronex interface,
		    // with one implementation apiece in this module.
		    builder.RegisterSingleInstance<ElronexUrlsProvider, IElronexUrlsProvider>();
		    builder.RegisterSingleInstance<ElronexUrlTemplatesProvider, IElronexUrlTemplatesProvider>();
		    builder.RegisterSingleInstance<ElronexUrlTemplatesPicker, IElronexUrlTemplatesPicker>();
		    builder.RegisterSingleInstance<ElronexUrlsFormatter, IElronexUrlsFormatter>();
		    builder.RegisterSingleInstance<ElronexLanguageProvider, IElronexLanguageProvider>();
		    builder.RegisterSingleInstance<ElronexLanguageTranslator, IElronexLanguageTranslator>();
		    builder.RegisterSingleInstance<ElronexOneTimeTokenService, IElronexOneTimeTokenService>();
		    builder.RegisterSingleInstance<ElronexRequestWithBrokerIdInitializationService, IElronexRequestWithBrokerIdInitializationService>();
		    builder.RegisterSingleInstance<ElronexRequestWithClientIdInitializationService, IElronexRequestWithClientIdInitializationService>();
		    builder.RegisterSingleInstance<ElronexActivityPingService, IElronexActivityPingService>();
            // Bound to the shared ICIdAuthCredentialsResetChecker interface rather than an
            // Elronex-specific one, like the authentication services at the top of the method.
            builder.RegisterSingleInstance<ElronexCIdAuthCredentialsResetChecker, ICIdAuthCredentialsResetChecker>();

            //CId
            builder.RegisterSingleInstance<ElronexForgotCIdPasswordService, IForgotCIdPasswordService>();
		}
	}
}
