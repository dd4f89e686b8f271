/*
 * Registers and unregisters network callbacks with the given ConnectivityManager.
 */
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public interface INetworkCallbackRegistrator
	{
		void Register(ConnectivityManager connectivityManager);

		void Unregister(ConnectivityManager connectivityManager);
	}
}
