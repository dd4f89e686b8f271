/*
 * Picks how many decimals a chart scale shows, from one or several indicator metadata, with symbol
 * digits as fallback.
 */
using System.Collections.Generic;
using Common.Domain;
using JetBrains.Annotations;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.Chart
{
	public interface IScalePrecisionCalculator
	{
		int GetScalePrecision(IIndicatorMetadata indicatorMetadata, DigitsInfo digitsInfo);
		int GetScalePrecision([NotNull] IEnumerable<IIndicatorMetadata> indicatorMetadata, DigitsInfo digitsInfo);
	}
}
