/*
 * No-op network callback registrator: Register and Unregister take a connectivity manager and do
 * nothing with it.
 */
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class EmptyNetworkCallbackRegistrator : INetworkCallbackRegistrator
    {
        public void Register(ConnectivityManager connectivityManager)
        {
        }

        public void Unregister(ConnectivityManager connectivityManager)
        {
        }
    }
}
