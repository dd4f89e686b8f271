/*
 * Asks the server for its version and completes the promise with either the reported version
 * string or an error. The request is sent from the constructor, so creating the object starts the
 * round trip. Both the success and the failure callback end in RaiseCompleted with a
 * GetServerVersionResult.
 */
using System;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Common;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.ServerVersion
{
	/// <summary>
	/// PerDependency: each instance sends its own version request on
	/// construction.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IGetServerVersionPromise))]
	public class GetServerVersionPromise : Promise<GetServerVersionResult>, IGetServerVersionPromise
	{
		[Obsolete("Use async await instead")]
		public GetServerVersionPromise(IServerCommunicator serverCommunicator) : base()
		{
			serverCommunicator.SendRequestAsPromise(CreateRequest())
				.OnSuccess(OnReceived)
				.OnFailure(OnFailed);
		}

		private ProtoVersionReq CreateRequest()
		{
			return new ProtoVersionReq();
		}

		private void OnReceived(PromiseResultWithResponse promiseResult)
		{
			// The cast assumes the success response is a ProtoVersionRes, and any other response
			// type throws an InvalidCastException here.
			var response = (ProtoVersionRes)promiseResult.Response;
			var result = new GetServerVersionResult(response.Version);
			RaiseCompleted(result);
		}

		private void OnFailed(PromiseResultWithResponse promiseResult)
		{
			var errorResponse = promiseResult.Response as IErrorResponse;
			// An error response from the server supplies its own code and description. Otherwise
			// the error carried by the promise result is used.
			var error = errorResponse != null ? new Error(errorResponse.ErrorCode, errorResponse.Description) : promiseResult.Error;
			var result = new GetServerVersionResult(error);
			RaiseCompleted(result);
		}
	}

	public class GetServerVersionResult : ServerResult
	{
		public string Version { get; }

		public GetServerVersionResult(string version)
		{
			Version = version;
		}

		public GetServerVersionResult(Error error) : base(error)
		{
		}
	}
}
