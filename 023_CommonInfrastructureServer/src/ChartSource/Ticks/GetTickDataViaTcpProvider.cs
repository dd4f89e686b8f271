/*
 * Loads tick data for one symbol and quote side over the server connection in chunks and reports
 * the result through the Loaded or LoadingError events. Every new request cancels the one before
 * it through a shared CancellationTokenSource, so this single instance serves only one load at a
 * time. The chunky requester fetches the raw ticks. Translating them to domain ticks and sorting
 * them by time run on the thread pool, and the promise callbacks then raise the events.
 * StopLoading cancels the current load without starting another.
 */
using System;
using System.Linq;
using System.Threading;
using Common.Connection.Chunks;
using Common.Domain.Chart;
using Common.Domain.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Infrastructure.Chunks;
using Common.Infrastructure.Server.TickData;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.ChartSource.Ticks
{
	[Export(InstanceKind.Single, typeof(IGetTickDataViaTcpProvider))]
	public class GetTickDataViaTcpProvider : IGetTickDataViaTcpProvider
	{
		private readonly IBackgroundPromiseExecutor _backgroundPromiseExecutor;
		private readonly IFactory<IChunkyListRequestFactory<ProtoGetTickDataReq, DateTime>, IChunkyRequester<ProtoTickData, ProtoGetTickDataReq, ProtoGetTickDataRes, DateTime>> _chunkyRequesterFactory;
		private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
		private readonly IProtoDomainOneWayTranslator<ITickDataInServerFormat, Domain.ITickData> _translator;

		/// <summary>
		/// Belongs to the most recent request; it is replaced on each load and cancelled and
		/// disposed when superseded or stopped.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;

		public GetTickDataViaTcpProvider(IProtoDomainOneWayTranslator<ITickDataInServerFormat, Domain.ITickData> translator,
			IFactory<IChunkyListRequestFactory<ProtoGetTickDataReq, DateTime>, IChunkyRequester<ProtoTickData, ProtoGetTickDataReq, ProtoGetTickDataRes, DateTime>> chunkyRequesterFactory,
			IBackgroundPromiseExecutor backgroundPromiseExecutor, ICancellationTokenSourceFactory cancellationTokenSourceFactory)
		{
			_translator = translator;
			_chunkyRequesterFactory = chunkyRequesterFactory;
			_backgroundPromiseExecutor = backgroundPromiseExecutor;
			_cancellationTokenSourceFactory = cancellationTokenSourceFactory;
		}

		public event Action<IGetTickDataViaTcpProvider, Domain.ITickData[]> Loaded;
		public event Action<IGetTickDataViaTcpProvider> LoadingError;

		public void GetTickData(DateTime dateTime, ISymbol symbol, QuoteType quoteType)
		{
			// Any time of day is widened to the whole day: from that date's midnight up to the
			// next midnight.
			GetTickData(dateTime.Date, dateTime.Date.AddDays(1), symbol, quoteType);
		}

		public void StopLoading()
		{
			CancelPreviousCancellationToken();
		}

		public void GetTickData(DateTime startDateTime, DateTime endDateTime, ISymbol symbol, QuoteType quoteType)
		{
			// Cancelling first stops the chunks of an earlier load from still arriving after the
			// new one starts.
			CancelPreviousCancellationTokenAndReplaceWithNewOne();

			var requestFactory = new ProtoGetTickDataRequestFactory(symbol, quoteType);

			// When the chunked request fails, the continuation produces a failed result with an
			// empty array, so the failure path raises LoadingError.
			_chunkyRequesterFactory.Create(requestFactory).RequestItemsAsync(_cancellationTokenSource.Token, startDateTime, endDateTime)
				.ContinueWith(result => _backgroundPromiseExecutor.ExecuteInThreadPool(() => TranslateAndOrderPromiseResult(result.Value)), result => new BackgroundPromiseResult<Domain.ITickData[]>(false, new Domain.ITickData[0], null))
				.OnSuccess(OnChunkyRequesterItemsLoaded)
				.OnFailure(OnChunkyRequesterItemsLoadFailed);
		}

		private void OnChunkyRequesterItemsLoadFailed(BackgroundPromiseResult<Domain.ITickData[]> result)
		{
			LoadingError.Raise(this);
		}

		private void OnChunkyRequesterItemsLoaded(BackgroundPromiseResult<Domain.ITickData[]> result)
		{
			Loaded.Raise(this, result.InnerResult);
		}

		private Domain.ITickData[] TranslateAndOrderPromiseResult(System.Collections.Generic.IEnumerable<ProtoTickData> protoTickDatas)
		{
			// Chunks may not arrive in time order, so the translated ticks are sorted by DateTime
			// before they are returned.
			return protoTickDatas.Select(_translator.ToDomain).OrderBy(data => data.DateTime).ToArray();
		}

		private void CancelPreviousCancellationTokenAndReplaceWithNewOne()
		{
			CancelPreviousCancellationToken();
			_cancellationTokenSource = _cancellationTokenSourceFactory.Create();
		}

		private void CancelPreviousCancellationToken()
		{
			_cancellationTokenSource?.CancelAndDispose();
		}
	}
}
