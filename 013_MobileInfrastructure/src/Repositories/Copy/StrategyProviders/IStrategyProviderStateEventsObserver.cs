using System;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
	/// <summary>
	/// Представляет наблюдатель за событиями изменения провайдеров в режиме реального времени.
	/// </summary>
    public interface IStrategyProviderStateEventsObserver: IDisposable
    {
	    /// <summary>
	    /// Событие, что провайдер исполнителя новый -- исполнитель создан.
	    /// </summary>
		event Action<IStrategyProvider> Created;

		/// <summary>
		/// Событие, что изменились данные провайдера исполнителя -- исполнитель обновлен.
		/// </summary>
		event Action<IStrategyProvider> Updated;

		/// <summary>
		/// Событие, что провайдер исполнителя был удален, то есть и исполнитель был удален.
		/// </summary>
		event Action<long> Deleted;
    }
}
