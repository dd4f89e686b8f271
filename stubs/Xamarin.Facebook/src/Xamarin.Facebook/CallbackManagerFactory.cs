/*
 * Each created manager starts empty, so OnActivityResult returns false for any request code that
 * no handler was registered for.
 */
using Android.Content;

namespace Xamarin.Facebook
{
    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();
    }

    /// <summary>Hands each activity result to the handler registered for its request code.</summary>
    internal sealed class CallbackManager : Java.Lang.Object, ICallbackManager
    {
        private readonly Dictionary<int, Action<int, Intent>> _handlers = new Dictionary<int, Action<int, Intent>>();

        internal void RegisterHandler(int requestCode, Action<int, Intent> handler)
        {
            _handlers[requestCode] = handler;
        }

        public bool OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (!_handlers.TryGetValue(requestCode, out var handler))
            {
                return false;
            }

            handler(resultCode, data);
            return true;
        }
    }
}
