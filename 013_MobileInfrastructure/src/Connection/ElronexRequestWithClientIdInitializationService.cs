/*
 * Copies the configured client id onto a request unless that id is null or empty, in which case
 * the request is left unchanged. Unlike the broker-id service, this one captures the broker info
 * object once, in its constructor.
 */
using Common.Domain.Application.Configuration.Elronex;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Connection {
	public class ElronexRequestWithClientIdInitializationService : IElronexRequestWithClientIdInitializationService {
		private readonly IElronexBrokerInfo _elronexBrokerInfo;

		public ElronexRequestWithClientIdInitializationService(IElronexBuildConfiguration buildConfiguration) {
			_elronexBrokerInfo = buildConfiguration.ElronexBrokerInfo;
		}
		
		public void Initialize(IElronexRequestWithClientId request) {
			if (string.IsNullOrEmpty(_elronexBrokerInfo.RequestClientId)) {
				return;
			}

			request.ClientId = _elronexBrokerInfo.RequestClientId;
		}
	}
}
