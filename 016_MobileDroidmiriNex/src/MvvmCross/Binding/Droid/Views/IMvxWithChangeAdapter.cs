/*
 * Exposes an adapter that raises data set change events.
 */
namespace MvvmCross.Binding.Droid.Views
{
	public interface IMvxWithChangeAdapter
	{
		IMvxAdapterWithChangedEvent Adapter { get; }
	}
}
