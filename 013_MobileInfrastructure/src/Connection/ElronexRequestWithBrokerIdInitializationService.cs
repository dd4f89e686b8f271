/*
 * Copies the configured broker id onto a request, but only when that id has characters; otherwise
 * the request's BrokerId is left as it was. The broker info is read from the configuration on
 * every call.
 */
using Common.Domain.Application.Configuration.Elronex;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Connection {
	public class ElronexRequestWithBrokerIdInitializationService : IElronexRequestWithBrokerIdInitializationService {
		private readonly IElronexBuildConfiguration _buildConfiguration;

		public ElronexRequestWithBrokerIdInitializationService(IElronexBuildConfiguration buildConfiguration) {
			_buildConfiguration = buildConfiguration;
		}

		public void Initialize(IElronexRequestWithBrokerId request) {
			if (_buildConfiguration.ElronexBrokerInfo.BrokerId.HasChars()) {
				request.BrokerId = _buildConfiguration.ElronexBrokerInfo.BrokerId;
			}
		}
	}
}
