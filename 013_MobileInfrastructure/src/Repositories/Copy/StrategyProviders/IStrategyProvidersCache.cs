using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
	/// <summary>
	/// Представляет общие данные, которые могут использоваться другими компонентами модуля провайдеров исполнителя.
	/// </summary>
    public interface IStrategyProvidersCache
    {
	    /// <summary>
	    /// Добавляет провайдер исполнителя в кэш, если его там еще нет.
	    ///	Потокобезопасность зависит от реализации.
	    /// </summary>
	    /// <param name="strategyProvider">Провайдер исполнителя.</param>
	    void AddIfNew(IStrategyProvider strategyProvider);

	    /// <summary>
		/// Возвращает провайдер исполнителя из кэша, если этот провайдер в кэше есть.
		///	Потокобезопасность зависит от реализации.
		/// </summary>
		/// <param name="strategyProviderId">Идентификатор исполнителя.</param>
		/// <returns>Провайдер исполнителя.</returns>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">Провайдер не найден в кэше.</exception>
		IStrategyProvider Get(long strategyProviderId);
    }
}
