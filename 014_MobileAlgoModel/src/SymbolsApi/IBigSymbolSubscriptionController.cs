/*
 * Disposable controller whose only member is a parameterless Tick event.
 */
using Core.Framework.Extension.CodeQuality;
using System;

namespace Mobile.AlgoModel.SymbolsApi
{
	[MeasurementsExemptionQuantitativeTypeComplexityWarning]
	public interface IBigSymbolSubscriptionController : IDisposable
	{
		event Action Tick;
	}
}
