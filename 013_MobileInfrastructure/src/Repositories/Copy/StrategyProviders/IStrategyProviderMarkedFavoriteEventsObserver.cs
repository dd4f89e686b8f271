using System;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
	/// <summary>
	/// Представляет наблюдатель за событиями избранных провайдеров в режиме реального времени.
	/// </summary>
    public interface IStrategyProviderMarkedFavoriteEventsObserver : IDisposable
    {
        /// <summary>
		/// Событие, что провайдер исполнителя новый -- исполнитель добавлен в избранное.
	    /// </summary>
	    event Action<IStrategyProvider> Marked;

	    /// <summary>
	    /// Событие, что исполнитель удален из избранного.
		/// </summary>
		event Action<IStrategyProvider> Unmarked;
    }
}
