using Common.Domain.CId;
using Common.Infrastructure.Connection.Connections.CId;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Mobile.Infrastructure.Connection;

namespace Mobile.Infrastructure.CId
{
	public sealed class ForgotCIdPasswordService : ForgotCIdPasswordServiceBase
	{
		private readonly IRequestWithBrokerIdInitializationService _requestWithBrokerIdInitializationService;

		public ForgotCIdPasswordService(IFactory<ICIdConnection> cidConnectionFactory,
		                                IHubConnectPromiseFactory hubConnectPromiseFactory,
		                                IRequestWithBrokerIdInitializationService requestWithBrokerIdInitializationService) :
			base(cidConnectionFactory, hubConnectPromiseFactory)
		{
			_requestWithBrokerIdInitializationService = requestWithBrokerIdInitializationService;
		}

		/// <summary>
		/// userName is whatever was passed as email or PellaRo and always goes into Email. The broker
		/// id fields are filled in before the request is returned.
		/// </summary>
		protected override object InitializeRequest(string userName)
		{
			var request = new ProtoCIDResetPellaroPasswordReq { Email = userName };

			_requestWithBrokerIdInitializationService.Initialize(request);

			return request;
		}
	}
}
