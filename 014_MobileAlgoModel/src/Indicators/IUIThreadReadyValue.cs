/*
 * Readiness-reporting wrapper around a value read on the UI thread; it is covariant in its type.
 */
using Common.Domain.Application.Ready;

namespace Mobile.AlgoModel.Indicators
{
	public interface IUIThreadReadyValue<out TValue> : IReadyStatusProvider
	{
		TValue UIThreadValue { get; }
	}
}
