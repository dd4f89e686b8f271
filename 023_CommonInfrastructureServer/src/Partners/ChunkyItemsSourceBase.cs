/*
 * Loads a time range of items from the server in chunks and publishes them as translated domain
 * objects through events. RequestItems hands the range to the chunk requester along with the
 * instance's cancellation token. On success, each proto item is mapped by the translator and the
 * resulting array is raised through ItemsLoaded; on failure, ItemsLoadingFailed is raised with no
 * details. Dispose cancels the shared token, which covers every request this instance has made.
 */
using Common.Connection.Chunks;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Translators;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using System;
using System.Linq;
using System.Threading;

namespace Common.Infrastructure.Server.Partners
{
	/// <summary>
	/// Contract between a repository and its data source: the outcome of a request arrives only
	/// through one of the two events, never as a return value.
	/// </summary>
	public interface IChunkyItemsSourceSource<T> : IDisposable
	{
		event Action<T[]> ItemsLoaded;
		event Action ItemsLoadingFailed;

		void RequestItems(DateTime fromTime, DateTime toTime);
	}

	public class ChunkyItemsSourceBase<TDomainObject, TProtoObject, TProtoListRequest, TProtoListResponse>
		: IChunkyItemsSourceSource<TDomainObject>
			where TProtoObject : Core.Framework.Extension.Connection.IId, Core.Framework.Extension.Connection.IStampable<DateTime>
			where TProtoListRequest : Core.Connection.Protobuf.Common.IRangeable<DateTime>, new()
			where TProtoListResponse : Core.Connection.Protobuf.Common.IChunkyListResponse<TProtoObject>
	{
		private readonly CancellationTokenSource _cancellationTokenSource;

		private readonly IChunkyRequester<TProtoObject, TProtoListRequest, TProtoListResponse, DateTime> _chunkRequester;
		private readonly ITranslator<TProtoObject, TDomainObject> _translator;

		protected ChunkyItemsSourceBase(IChunkyRequester<TProtoObject, TProtoListRequest, TProtoListResponse, DateTime> chunkRequester, ITranslator<TProtoObject, TDomainObject> translator, ICancellationTokenSourceFactory cancellationTokenSourceFactory)
		{
			_chunkRequester = chunkRequester;
			_translator = translator;
			// One token source serves the whole lifetime of the instance, so cancelling it in
			// Dispose cancels every request still running at that point.
			_cancellationTokenSource = cancellationTokenSourceFactory.Create();
		}

		public event Action<TDomainObject[]> ItemsLoaded;

		public event Action ItemsLoadingFailed;

		public void RequestItems(DateTime fromTime, DateTime toTime)
		{
			_chunkRequester
				.RequestItemsAsync(_cancellationTokenSource.Token, fromTime, toTime)
				.OnSuccess(OnItemsLoaded)
				.OnFailure(result => RaiseLoadFailedIfNotDisposed());
		}

		private void OnItemsLoaded(ValuePromiseResult<System.Collections.Generic.IEnumerable<TProtoObject>> result)
		{
			// Items are translated in the order the requester returned them, and an empty result
			// still raises ItemsLoaded with an empty array.
			var accounts = result.Value
				.Select(_translator.ToDomain)
				.ToArray();

			RaiseLoadedIfNotDisposed(accounts);
		}

		private void RaiseLoadedIfNotDisposed(TDomainObject[] accounts)
		{
			ItemsLoaded.Raise(accounts);
		}

		private void RaiseLoadFailedIfNotDisposed()
		{
			ItemsLoadingFailed.Raise();
		}

		public void Dispose()
		{
			_cancellationTokenSource.CancelAndDispose();
		}
	}
}
