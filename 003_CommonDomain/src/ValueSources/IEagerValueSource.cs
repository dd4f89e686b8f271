namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник значения, который получает новое значение сразу при его устаревании.
	/// </summary>
	public interface IEagerValueSource<out TValue> : IValueSourcePerDependency<TValue>
	{
	}
}
