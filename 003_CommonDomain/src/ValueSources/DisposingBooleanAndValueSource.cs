using System.Linq;
using Common.Domain.Listeners;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник значений <see cref="bool"/>, который получает результат AND от <see cref="IValueSource{bool}"/>.
	/// Источник значений освобождает дочерние источники при освобождении объекта.
	/// </summary>
	public class DisposingBooleanAndValueSource : BooleanAndValueSource
	{
		/// <summary>
		/// Kept with the per-dependency type so that Dispose can dispose each child.
		/// </summary>
		private readonly IValueSourcePerDependency<bool>[] _valueSources;

		/// <summary>
		///		Создать объект <see cref="DisposingBooleanAndValueSource"/>.
		/// </summary>
		/// <param name="valueSources"> Источники которые будут участвовать в сложении значений. </param>
		public DisposingBooleanAndValueSource(params IValueSourcePerDependency<bool>[] valueSources) :
			base(valueSources.Select(source => source).ToArray<IValueSource<bool>>())
		{
			_valueSources = valueSources;
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			// The children are disposed before the base unsubscribes from them.
			foreach (var source in _valueSources)
			{
				source.Dispose();
			}

			base.Dispose();
		}
	}
}
