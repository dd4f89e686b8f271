/*
 * Builds authentication requests of this build's own message types in place of the base factory's.
 * A credential login produces a ProtoCHElronexAuthPellaroReq carrying the username and password. A
 * token login produces a ProtoCHElronexTokenAuthReq. Both requests pass through the broker-id
 * initializer before being returned. All other constructor dependencies go to the base class
 * unchanged.
 */
using Common.Domain.Parameters;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Connection {
	public class ElronexCIdProtoAuthRequestsFactory : CIdProtoAuthRequestsFactory {
		private readonly IElronexRequestWithBrokerIdInitializationService _elronexRequestWithBrokerIdInitializationService;

		public ElronexCIdProtoAuthRequestsFactory(IHubProtoClientAgentProvider hubProtoClientAgentProvider, IHubPreferedLangaugeProvider hubPreferredLanguageProvider, IElronexRequestWithBrokerIdInitializationService elronexRequestWithBrokerIdInitializationService, IFullApplicationNameProvider fullApplicationNameProvider, IDeviceNameProvider deviceNameProvider, IServerParametersService serverParametersService)
			: base(hubProtoClientAgentProvider, hubPreferredLanguageProvider, fullApplicationNameProvider, deviceNameProvider, serverParametersService) {
			_elronexRequestWithBrokerIdInitializationService = elronexRequestWithBrokerIdInitializationService;
		}

		public override object CreateAuthenticateWithCredentialsRequest(string login, string password, bool keepLoggedIn) {
			var request = new ProtoCHElronexAuthPellaroReq {
				Username = login,
				Password = password
			};

			// The request is returned only after this call, so the caller receives it with
			// BrokerId already applied whenever the configuration has one.
			_elronexRequestWithBrokerIdInitializationService.Initialize(request);
			return request;
		}

		/// <summary>
		/// Only authToken is sent, as ElronexRefreshToken. reconnectToken is not used.
		/// </summary>
		public override object CreateAuthenticateWithTokenRequest(string authToken, string reconnectToken) {
			var request = new ProtoCHElronexTokenAuthReq {
				ElronexRefreshToken = authToken
			};
			
			_elronexRequestWithBrokerIdInitializationService.Initialize(request);
			return request;
		}
	}
}
