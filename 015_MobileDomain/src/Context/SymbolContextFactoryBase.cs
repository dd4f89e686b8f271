/*
 * Picks a symbol and wraps it in a symbol context, leaving the wrapping to subclasses through
 * CreateForSymbol. A requested name is looked up in the symbol repository. When no name is given
 * or the lookup fails, a fallback chain runs in order: the current watchlist symbol items, then
 * the current watchlist's first symbol name, then every hub cloud watchlist name followed by the
 * enabled popular symbols. Each repository is awaited until ready or loaded before its data is
 * read. If the whole chain finds nothing, the call waits until its cancellation token is cancelled
 * instead of returning.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Watchlist;

namespace Mobile.Domain.Context
{
	public abstract class SymbolContextFactoryBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SymbolContextFactoryBase));

		private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
		private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
		private readonly IHubCloudWatchlistRepository _hubCloudWatchlistRepository;
		private readonly ILazyPopularLightSymbolRepository _lazyPopularLightSymbolRepository;
		private readonly ISymbolRepository _symbolRepository;

		protected SymbolContextFactoryBase(ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository, ICurrentWatchlistRepository currentWatchlistRepository, ISymbolRepository symbolRepository, IHubCloudWatchlistRepository hubCloudWatchlistRepository, ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository)
		{
			_currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
			_currentWatchlistRepository = currentWatchlistRepository;
			_symbolRepository = symbolRepository;
			_hubCloudWatchlistRepository = hubCloudWatchlistRepository;
			_lazyPopularLightSymbolRepository = lazyPopularLightSymbolRepository;
		}

		public abstract ISymbolContext CreateForSymbol(ISymbol symbolModel);

		/// <summary>
		/// Both null and empty names go to the fallback chain, so callers can pass no preference
		/// and still get a context.
		/// </summary>
		public async Task<ISymbolContext> CreateForSomeSymbolAsync(string? desiredSymbolName, IPublicCancellationToken publicCancellationToken)
		{
			var symbol = string.IsNullOrEmpty(desiredSymbolName) ? await CalculateInitialSymbolModelAsync(publicCancellationToken) : await GetSymbolAsync(desiredSymbolName, publicCancellationToken);

			return CreateForSymbol(symbol);
		}

		private async Task<ISymbol> GetSymbolAsync(string symbolName, IPublicCancellationToken cancellationToken)
		{
			var promiseResult = await TryGetSymbolByNameAsync(symbolName, cancellationToken);

			// A name the repository cannot resolve does not fail the call; it falls back to the
			// same chain as an empty name, so the result may be a different symbol than requested.
			// SymbolModel is read only when Succeed is true.
			return (promiseResult.Succeed) ? promiseResult.SymbolModel! : await CalculateInitialSymbolModelAsync(cancellationToken);
		}

		private async Task<Common.Domain.Symbols.Promises.GetSymbolModelPromiseResult> TryGetSymbolByNameAsync(string symbolName, IPublicCancellationToken cancellationToken)
		{
			await _symbolRepository.ReadyAsync(cancellationToken);

			return await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);
		}

		/// <summary>
		/// Each step runs only if the earlier ones gave null, so the first source that yields a
		/// resolvable symbol wins.
		/// </summary>
		private async Task<ISymbol> CalculateInitialSymbolModelAsync(IPublicCancellationToken cancellationToken)
		{
			var symbol = await TryGetFirstSymbolFromCurrentWatchlistSymbolRepositoryAsync(cancellationToken);
			if (symbol is not null)
			{
				return symbol;
			}

			symbol = await TryGetFirstSymbolFromCurrentWatchlistRepositoryAsync(cancellationToken);
			if (symbol is not null)
			{
				return symbol;
			}

			symbol = await TryGetFirstExistingSymbolFromWatchlistsOrPopularMarketsAsync(cancellationToken);
			if (symbol is not null)
			{
				return symbol;
			}

			_logger.Error($"Infinite loader because there is no any symbol in any watchlist. Add some symbols to Popular Markets in cBroker.");
			// A delay of -1 has no timeout, so this await ends only when the token is cancelled;
			// until then the caller stays waiting.
			await Task.Delay(-1, cancellationToken.SystemThreadingToken);

			throw new System.NotSupportedException("Symbol not found.");
		}

		private async Task<ISymbol?> TryGetFirstSymbolFromCurrentWatchlistSymbolRepositoryAsync(IPublicCancellationToken cancellationToken)
		{
			await _currentWatchlistSymbolRepository.LoadingAsync(cancellationToken);

			// The item with the lowest SortOrder is taken. An empty collection gives null through
			// the null-conditional, and so does an item whose symbol model cannot be got; either
			// way the chain moves on.
			return _currentWatchlistSymbolRepository.Items.OrderBy(symbol => symbol.WatchlistSymbolItem.SortOrder).FirstOrDefault()?.WatchlistSymbolItem.TryGetSymbolModel();
		}

		private async Task<ISymbol?> TryGetFirstSymbolFromCurrentWatchlistRepositoryAsync(IPublicCancellationToken cancellationToken)
		{
			await _currentWatchlistRepository.ReadyAsync(cancellationToken);

			// Current or its Symbols may be null, and only the first name is tried; if that name
			// doesn't resolve, null is returned instead of trying later names.
			var symbolName = _currentWatchlistRepository.Current?.Symbols?.FirstOrDefault();
			if (symbolName is null)
			{
				return null;
			}

			await _symbolRepository.ReadyAsync(cancellationToken);

			var promiseResult = await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);

			return promiseResult.Succeed ? promiseResult.SymbolModel : null;
		}

		private async Task<ISymbol?> TryGetFirstExistingSymbolFromWatchlistsOrPopularMarketsAsync(IPublicCancellationToken cancellationToken)
		{
			var symbolNames = await GetSymbolNamesAsync(cancellationToken);
			// Names are tried in order until one resolves. For names A, B, C where A is unknown
			// and B resolves, the result is B and C is never looked up.
			foreach (var name in symbolNames)
			{
				await _symbolRepository.ReadyAsync(cancellationToken);

				var promiseResult = await _symbolRepository.GetSymbolModelByName(name, cancellationToken);
				if (promiseResult.Succeed)
				{
					return promiseResult.SymbolModel;
				}
			}

			return null;
		}

		private async Task<System.Collections.Generic.IEnumerable<string>> GetSymbolNamesAsync(IPublicCancellationToken cancellationToken)
		{
			await _hubCloudWatchlistRepository.ReadyAsync(cancellationToken);

			var hubCloudSymbolNames = _hubCloudWatchlistRepository.Watchlists.SelectMany(watchlistModel => watchlistModel.Symbols).ToArray();

			// Loading of the popular list is requested before its readiness is awaited.
			_lazyPopularLightSymbolRepository.LoadPopularSymbolsIfNeeded();
			await _lazyPopularLightSymbolRepository.ReadyAsync(cancellationToken);

			var lazyPopularLightSymbolRepositorySymbolNames = _lazyPopularLightSymbolRepository.EnabledSymbols.Select(s => s.Name).ToArray();

			// Union drops duplicates and keeps first-seen order, so hub cloud names come before
			// popular ones: hub [A, B] and popular [B, C] give A, B, C.
			return hubCloudSymbolNames.Union(lazyPopularLightSymbolRepositorySymbolNames);
		}
	}
}
