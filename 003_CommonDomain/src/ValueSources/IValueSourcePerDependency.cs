using System;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник значения, которым владеет получатель: его нужно освободить.
	/// </summary>
	public interface IValueSourcePerDependency<out TValue> : IValueSource<TValue>, IDisposable
	{
	}
}
