using System;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		A value source whose owner disposes it, which removes its subscriptions.
	/// </summary>
	public interface IDisposableValueSource<out TValue> : IValueSource<TValue>, IDisposable
	{
	}
}
