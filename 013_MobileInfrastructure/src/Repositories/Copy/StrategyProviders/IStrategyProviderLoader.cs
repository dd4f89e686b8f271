using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
	using Core.Framework.Extension.Cancellation;

	/// <summary>
	///     Загружает стратегию провайдера по Id.
	///     Класс должен быть не потокобезопасным.
	/// </summary>
	public interface IStrategyProviderLoader: IReadyStatusProviderExtended, IDisposable
    {
	    /// <exception cref="System.OperationCanceledException">            
	    ///		Произошло истечение тайм-аута, который может должен был быть накладен публичным токеном отмены приложения.
	    ///         Требуется обработка исключения.
		///		Необходимо дальнейшее распространение исключения вверх по потоку.
	    /// </exception>
	    /// <exception cref="System.NullReferenceException">Зарезервировано</exception>
		[NotNull]
        [ItemCanBeNull]
        Task<TryResult<IStrategyProvider>> LoadAsync(
            long strategyProviderId, 
            CancellationToken cancellationToken);

	    /// <exception cref="System.OperationCanceledException">
	    ///		Произошло истечение тайм-аута, который может должен был быть накладен публичным токеном отмены приложения.
	    ///		Требуется обработка исключения.
	    ///		Необходимо дальнейшее распространение исключения вверх по потоку.
	    /// </exception>
	    /// <exception cref="System.NullReferenceException">Зарезервировано</exception>
	    /// <exception cref="System.ArgumentNullException">filterSettings</exception>
		[NotNull]
        [ItemCanBeNull]
        Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFilteredAsync(
            [NotNull]IStrategyProvidersFilterSettings filterSettings,
            int skip,
            int limit,
            CancellationToken cancellationToken);

	    /// <exception cref="System.OperationCanceledException">
	    ///		Произошло истечение тайм-аута, который может должен был быть накладен публичным токеном отмены приложения.
	    ///         Требуется обработка исключения.
	    ///			Необходимо дальнейшее распространение исключения вверх по потоку.
	    /// </exception>
	    /// <exception cref="System.NullReferenceException">Зарезервировано</exception>
		[NotNull]
        [ItemCanBeNull]
        Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFavoritesAsync(CancellationToken cancellationToken);
    }
}
