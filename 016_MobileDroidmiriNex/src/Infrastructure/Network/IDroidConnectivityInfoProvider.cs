/*
 * Attempts to read the current connectivity info.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public interface IDroidConnectivityInfoProvider
	{
		DroidConnectivityInfo TryGetConnectivityInfo();
	}
}
