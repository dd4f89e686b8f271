using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.SwipeRefreshLayout.Widget
{
    /// <summary>Pull-to-refresh around one child: <see cref="Pull"/> is the user's pull, which shows the spinner and raises Refresh.</summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        private IOnRefreshListener _listener;

        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler Refresh;

        public virtual bool Refreshing { get; set; }

        public void SetOnRefreshListener(IOnRefreshListener listener) => _listener = listener;

        public void SetColorSchemeColors(params int[] colors)
        {
        }

        public void SetColorSchemeResources(params int[] colorResIds)
        {
        }

        public void SetProgressBackgroundColorSchemeColor(int color)
        {
        }

        /// <summary>The user pulls the content down and lets go: refreshing starts and the listeners hear it.</summary>
        public void Pull()
        {
            if (!Enabled || Refreshing)
                return;
            Refreshing = true;
            _listener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
        }

        public interface IOnRefreshListener : IJavaObject
        {
            void OnRefresh();
        }
    }
}
