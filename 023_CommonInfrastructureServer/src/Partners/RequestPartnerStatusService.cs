/*
 * Asks the server to make the current trader an introducing broker and reports the outcome as a
 * ServerResult.
 */
using Common.Connection.Extensions;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Partner;
using Common.Domain.Promises;
using Common.Domain.Trading;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using System.Threading;

namespace Common.Infrastructure.Server.Partners
{
	[Export(InstanceKind.Single, typeof(IRequestPartnerStatusService))]
	public class RequestPartnerStatusService : ReadyStatusWrapper, IRequestPartnerStatusService
	{
		private readonly IServerCommunicator _communicator;

		public RequestPartnerStatusService(IServerCommunicator communicator) : base(communicator)
		{
			_communicator = communicator;
		}

		public IPromise<Domain.Connection.Promises.ServerResult> Request()
		{
			var promise = new Promise<Domain.Connection.Promises.ServerResult>(CancellationToken.None);

			_communicator.SendRequestAsPromise(new ProtoTraderRequestIbBecomingReq())
				.OnCompleted(result =>
				{
					// A UserIbIntroductionPending error is reported as success. Every other
					// result, whether success or failure, is passed on unchanged.
					if (!result.Succeed && result.Error.ErrorCode.TranslateToDomain() == ErrorCode.UserIbIntroductionPending)
					{
						promise.RaiseCompleted(Domain.Connection.Promises.ServerResult.Success);
					}
					else
					{
						promise.RaiseCompleted(result);
					}
				});

			return promise;
		}
	}
}
