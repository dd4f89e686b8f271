/*
 * Handles a forgot-password request over one CId connection created in the constructor. The
 * subclass builds the message in InitializeRequest. The call chain then connects through the hub
 * promise factory, sends the message, maps the server result to a ForgotPasswordResult, and
 * disconnects with reason Manually once the chain completes. The same connection is reused by
 * every call and is released only by Dispose.
 */
using Common.Connection;
using Common.Connection.Connection;
using Common.Domain.CId;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections.CId;
using Common.Infrastructure.Server.Extensions;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.CId;
using Mobile.Domain.CId.ELRONEX;

namespace Mobile.Infrastructure.CId
{
	public abstract class ForgotCIdPasswordServiceBase : IForgotCIdPasswordService
	{
		private readonly ICIdConnection _cidConnection;
		private readonly IHubConnectPromiseFactory _hubConnectPromiseFactory;

		protected ForgotCIdPasswordServiceBase(IFactory<ICIdConnection> cidConnectionFactory,
		                                       IHubConnectPromiseFactory hubConnectPromiseFactory)
		{
			_hubConnectPromiseFactory = hubConnectPromiseFactory;

			// One connection per instance. Each request connects it and disconnects it again, so
			// Dispose is still needed to free it.
			_cidConnection = cidConnectionFactory.Create();
		}

		public IPromise<ForgotPasswordResult> SendForgotPasswordRequestAsync(string emailOrPellaRo, IPublicCancellationToken cancellationToken)
		{
			var request = InitializeRequest(emailOrPellaRo);

			return RunRequestAsync(request, cancellationToken);
		}

		private IPromise<ForgotPasswordResult> RunRequestAsync(object request, IPublicCancellationToken cancellationToken)
		{
			// OnFailedToConnect is passed as the second argument of ContinueWith to turn the
			// connect outcome into a ServerResult. The disconnect is attached in OnCompleted, so
			// it runs whether the request succeeded or not.
			return _hubConnectPromiseFactory.Create(_cidConnection, cancellationToken)
			                                .ContinueWith(_ => _cidConnection.SendRequestAsPromise(request), OnFailedToConnect)
			                                .ConvertResult(ToForgotPasswordResult)
			                                .OnCompleted(_ => _cidConnection.Disconnect(Common.Domain.Connection.DisconnectReason.Manually));
		}

		private static ForgotPasswordResult ToForgotPasswordResult(Common.Domain.Connection.Promises.ServerResult result)
		{
			// A domain error code is produced only for failures. A successful result, or a failure
			// with no Error, gives a null code.
			return new ForgotPasswordResult(result, result.Succeed ? null : result.Error?.ErrorCode.TranslateToDomain());
		}

		private static Common.Domain.Connection.Promises.ServerResult OnFailedToConnect(PromiseResult result)
		{
			// A failed connect is reported with a HubConnectionError. A successful connect gives a
			// null error.
			return new Common.Domain.Connection.Promises.ServerResult(result.Succeed, result.Succeed ? null : new HubConnectionError());
		}

		protected abstract object InitializeRequest(string userName);

		public void Dispose()
		{
			_cidConnection.Dispose();
		}
	}
}
