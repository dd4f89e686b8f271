/*
 * Asks the server, over the given connection, which application version is allowed for this
 * build's application id, and completes with that version string. The request is sent as soon as
 * the object is constructed. A reply completes with isSuccess true and the reply's version; a
 * failed send completes with isSuccess false and a null value.
 */
using System;
using System.Threading;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	public class AllowedApplicationVersionPromise: Promise<ValuePromiseResult<string>>, IAllowedApplicationVersionPromise
	{
		[Obsolete("Use async await instead")]
		public AllowedApplicationVersionPromise(ICIdConnection connection, IBuildConfiguration buildConfiguration, CancellationToken cancellationToken)
			: base(cancellationToken)
		{
			var request = new ProtoCIDAllowedApplicationVersionReq
			{
				ApplicationId = buildConfiguration.ApplicationId
			};

			var sendingRequestPromise = connection.SendRequestAsPromise(request, cancellationToken);
			sendingRequestPromise.OnSuccess(p =>
			{
				// The cast assumes the reply is always the matching response message; any other
				// type would throw inside this callback.
				var res = (ProtoCIDAllowedApplicationVersionRes)p.Response;
				RaiseCompleted(new ValuePromiseResult<string>(isSuccess: true, value: res.ApplicationVersion));
			});

			sendingRequestPromise.OnFailure(p => RaiseCompleted(new ValuePromiseResult<string>(isSuccess: false, value: null)));
		}
	}
}
