/*
 * AndroidX instead inflates on a background thread and only delivers the result on the main
 * thread.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.AsyncLayoutInflater.View
{
    /// <summary>Inflates a layout later on the main looper and hands the view to the listener.</summary>
    public sealed class AsyncLayoutInflater : Java.Lang.Object
    {
        private readonly LayoutInflater _inflater;
        private readonly Handler _handler = new Handler(Looper.MainLooper);

        public AsyncLayoutInflater(Context context)
        {
            _inflater = LayoutInflater.From(context);
        }

        public void Inflate(int resid, ViewGroup parent, IOnInflateFinishedListener callback)
        {
            _handler.Post(() =>
            {
                var view = _inflater.Inflate(resid, parent, false);
                callback.OnInflateFinished(view, resid, parent);
            });
        }

        public interface IOnInflateFinishedListener : IJavaObject
        {
            void OnInflateFinished(Android.Views.View view, int resid, ViewGroup parent);
        }
    }
}
