/*
 * Delivers the GoogleMap from the asynchronous map-ready callback to an action. The action is
 * skipped if the supplied token was cancelled before the callback arrived.
 */
using Android.Gms.Maps;
using Android.Runtime;
using Core.Framework.Extension.Cancellation;
using System;

namespace Mobile.Droid.miriNex.Listeners
{
    public class OnMapReadyCallbackListener : Java.Lang.Object, IOnMapReadyCallback
    {
        private readonly Action<GoogleMap> _action;
        private readonly IPublicCancellationToken _cancellationToken;

        public OnMapReadyCallbackListener(Action<GoogleMap> action, IPublicCancellationToken cancellationToken)
        {
            _action = action;
            _cancellationToken = cancellationToken;
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // Cancellation is checked only here, so cancelling after the action has started has no
            // effect on it.
            if (_cancellationToken.IsCanceled)
            {
                return;
            }

            _action(googleMap);
        }
    }
}
