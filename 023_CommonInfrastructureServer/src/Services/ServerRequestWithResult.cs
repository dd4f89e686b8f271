/*
 * Wraps a server request so that a typed domain result is raised alongside its usual events.
 * Subscriptions to Complete and Success go straight to the wrapped request. The wrapper's own
 * completion handler picks out a response of the expected protobuf type, translates it
 * asynchronously and raises SuccessWithResult with the translated item.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Translators;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Services
{
	public class ServerRequestWithResult<TProtoResponse, TResult> : IServerRequestWithResult<TResult> where TProtoResponse : class
	{
		private readonly IServerRequest _serverRequest;
		private readonly IAsyncTranslator<TProtoResponse, TResult> _translator;

		public ServerRequestWithResult(IServerRequest serverRequest, IAsyncTranslator<TProtoResponse, TResult> translator)
		{
			_serverRequest = serverRequest;
			_translator = translator;

			serverRequest.Complete += OnComplete;
		}

		public event Action<OperationResultArgs> Complete
		{
			add => _serverRequest.Complete += value;
			remove => _serverRequest.Complete -= value;
		}

		public event Action<TResult> SuccessWithResult;

		event Action IServerRequest.Success
		{
			add => _serverRequest.Success += value;
			remove => _serverRequest.Success -= value;
		}

		/// <summary>
		/// The message id of the wrapped request.
		/// </summary>
		public string ClientMessageId => _serverRequest.ClientMessageId;

		private void OnComplete(OperationResultArgs operationResultArgs)
		{
			// A completion that carries no response of type TProtoResponse raises no
			// SuccessWithResult.
			if (!operationResultArgs.TryGetResponse(out TProtoResponse response))
				return;
			_translator.ToDomain(response).OnSuccess(OnResponseTranslated);
		}

		private void OnResponseTranslated(TranslatedItemResult<TResult> translatedItemResult)
		{
			var result = translatedItemResult.Item;
			SuccessWithResult.Raise(result);
		}
	}
}
