/*
 * Lifts a per-item converter to sequences, converting each element lazily through the wrapped
 * converter in both directions with the same target type, parameter and culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class EnumerableConverter<TSource, TResult> : MvxValueConverter<IEnumerable<TSource>, IEnumerable<TResult>>
	{
		private readonly MvxValueConverter<TSource, TResult> _sourceConverter;

		public EnumerableConverter(MvxValueConverter<TSource, TResult> sourceConverter)
		{
			_sourceConverter = sourceConverter;
		}

		protected override IEnumerable<TResult> Convert(IEnumerable<TSource> value, Type targetType, object parameter, CultureInfo culture)
		{
			// Calls the wrapped converter's public object-level method; Select is deferred, so
			// conversion reruns on each enumeration, and Cast throws if a result is not a TResult.
			return value.Select(item => (object)_sourceConverter.Convert(item, targetType, parameter, culture))
						.Cast<TResult>();
		}

		protected override IEnumerable<TSource> ConvertBack(IEnumerable<TResult> value, Type targetType, object parameter, CultureInfo culture)
		{
			// Same pattern in reverse; a null sequence throws from Select.
			return value.Select(item => (object)_sourceConverter.ConvertBack(item, targetType, parameter, culture))
						.Cast<TSource>();
		}
	}
}
