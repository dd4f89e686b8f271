using System.Linq;
using Common.Domain.Listeners;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник значений <see cref="bool"/>, который получает результат AND от <see cref="IValueSource{bool}"/>.
	/// </summary>
	public class BooleanAndValueSource : ValueSourcePerDependency<bool>
	{
		/// <summary>
		/// Takes the AND of all sources; with no sources the value is true, because All on an empty
		/// set is true.
		/// </summary>
		private readonly IValueSource<bool>[] _valueSources;

		/// <summary>
		///		Создать объект <see cref="BooleanAndValueSource"/>.
		/// </summary>
		/// <param name="valueSources"> Источники которые будут участвовать в сложении значений. </param>
		public BooleanAndValueSource(params IValueSource<bool>[] valueSources)
		{
			_valueSources = valueSources;
			foreach (var source in _valueSources)
			{
				// Any child invalidation drops the cached AND result; it is recomputed on the next
				// read.
				source.Invalidated += OnValueSourceChanged;
			}
		}

		private void OnValueSourceChanged()
		{
			Invalidate();
		}

		/// <inheritdoc />
		protected override bool CalculateValue()
		{
			return _valueSources.All(source => source.Value);
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			// Unsubscribes from the children but does not dispose them;
			// DisposingBooleanAndValueSource also disposes its children.
			foreach (var source in _valueSources)
			{
				source.Invalidated -= OnValueSourceChanged;
			}

			base.Dispose();
		}
	}
}
