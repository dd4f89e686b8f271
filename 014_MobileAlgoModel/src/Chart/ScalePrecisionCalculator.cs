/*
 * Decides chart scale precision in order: an indicator's own precision, then the symbol's digits,
 * then two decimals. The instance class delegates to static methods so the same rules are usable
 * without the container.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.Chart
{
	[Export(InstanceKind.Single, typeof(IScalePrecisionCalculator))]
	public class ScalePrecisionCalculator : IScalePrecisionCalculator
	{
		public int GetScalePrecision([NotNull] IEnumerable<IIndicatorMetadata> indicatorMetadata, DigitsInfo digitsInfo)
		{
			return ScalePrecisionStaticCalculator.GetScalePrecision(indicatorMetadata, digitsInfo);
		}

		/// <summary>
		/// For a single indicator the overlay flag is not checked; any explicit precision is
		/// returned directly.
		/// </summary>
		public int GetScalePrecision(IIndicatorMetadata indicatorMetadata, DigitsInfo digitsInfo)
		{
			if (indicatorMetadata.ScalePrecision.HasValue)
			{
				return indicatorMetadata.ScalePrecision.Value;
			}

			return ScalePrecisionStaticCalculator.GetSymbolPrecisionOrFallback(digitsInfo);
		}
	}

	public class ScalePrecisionStaticCalculator
	{
		public const int FallbackScalePrecision = 2;

		/// <summary>
		/// A null digits info is allowed and falls through to FallbackScalePrecision.
		/// </summary>
		public static int GetScalePrecision([NotNull] IEnumerable<IIndicatorMetadata> indicatorMetadata, [CanBeNull] DigitsInfo digitsInfoOrNull)
		{
			// Only non-overlay indicators with an explicit precision count, and OfType unwraps the
			// nullable values. For example, precisions 3 and 5 give 5, and an empty or all-overlay
			// list falls back to symbol digits.
			var nonOverlayScalePrecisions =
				indicatorMetadata
					.Where(m => (!m.IsOverlay && m.ScalePrecision.HasValue))
					.Select(metadata => metadata.ScalePrecision)
					.OfType<int>()
					.ToArray();

			if (nonOverlayScalePrecisions.Any())
			{
				return nonOverlayScalePrecisions.Max();
			}

			return GetSymbolPrecisionOrFallback(digitsInfoOrNull);
		}

		public static int GetSymbolPrecisionOrFallback([CanBeNull] DigitsInfo digitsInfoOrNull)
		{
			// A null digits info gives 2.
			return digitsInfoOrNull?.Digits ?? FallbackScalePrecision;
		}
	}
}
