/*
 * Works as an exported single-instance factory. Each call returns a new ConstantValueSource whose
 * Value never changes and whose invalidation is never raised.
 */
using Core.Container.Attributes;
using Core.Container.Build;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Фабрика источников константных значений.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IConstantValueSourceFactory))]
	public class ConstantValueSourceFactory : IConstantValueSourceFactory
	{
		#region Implementation of IConstantValueSourceFactory
		
		/// <inheritdoc />
		public IValueSourcePerDependency<TValue> Create<TValue>(TValue value)
		{
			return new ConstantValueSource<TValue>(value);
		}
		
		#endregion
	}
}
