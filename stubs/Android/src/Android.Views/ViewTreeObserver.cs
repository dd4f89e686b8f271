/*
 * Listener lists are replayed from copies, so listeners may remove themselves during dispatch.
 * There is no real layout or draw loop, so global layout and pre-draw fire together in one posted
 * callback, and a false from OnPreDraw cancels nothing.
 */
using Android.Runtime;

namespace Android.Views
{
    /// <summary>One per view tree. A layout pass (trivial here) is announced on the main loop after listeners join or the tree changes.</summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnGlobalLayoutListener> _globalLayoutListeners = new List<IOnGlobalLayoutListener>();
        private readonly List<IOnScrollChangedListener> _scrollChangedListeners = new List<IOnScrollChangedListener>();
        private readonly List<IOnPreDrawListener> _preDrawListeners = new List<IOnPreDrawListener>();
        private readonly View _root;
        private bool _layoutPending;

        internal ViewTreeObserver(View root) => _root = root;

        public event EventHandler GlobalLayout;

        public event EventHandler ScrollChanged;

        public bool IsAlive { get; private set; } = true;

        /// <summary>
        /// Adding or removing on a dead observer works silently here, where Android throws
        /// IllegalStateException.
        /// </summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
        {
            _globalLayoutListeners.Add(listener);
            ScheduleLayout();
        }

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim) => _globalLayoutListeners.Remove(victim);

        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener victim) => _globalLayoutListeners.Remove(victim);

        public void AddOnScrollChangedListener(IOnScrollChangedListener listener) => _scrollChangedListeners.Add(listener);

        public void RemoveOnScrollChangedListener(IOnScrollChangedListener victim) => _scrollChangedListeners.Remove(victim);

        public void AddOnPreDrawListener(IOnPreDrawListener listener)
        {
            _preDrawListeners.Add(listener);
            ScheduleLayout();
        }

        public void RemoveOnPreDrawListener(IOnPreDrawListener victim) => _preDrawListeners.Remove(victim);

        public void DispatchOnGlobalLayout()
        {
            foreach (var listener in _globalLayoutListeners.ToArray())
                listener.OnGlobalLayout();
            GlobalLayout?.Invoke(this, EventArgs.Empty);
        }

        public bool DispatchOnPreDraw()
        {
            var cancel = false;
            foreach (var listener in _preDrawListeners.ToArray())
                cancel |= !listener.OnPreDraw();
            return cancel;
        }

        public void DispatchOnScrollChanged()
        {
            foreach (var listener in _scrollChangedListeners.ToArray())
                listener.OnScrollChanged();
            ScrollChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A layout pass happens only for a tree shown in a window, and is announced only to listeners.</summary>
        internal void ScheduleLayout()
        {
            if (_layoutPending || !IsAlive || !_root.IsAttachedToWindow || Android.OS.Looper.MainLooper == null)
                return;
            if (_globalLayoutListeners.Count == 0 && _preDrawListeners.Count == 0 && GlobalLayout == null)
                return;
            _layoutPending = true;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                _layoutPending = false;
                if (!IsAlive || !_root.IsAttachedToWindow)
                    return;
                DispatchOnGlobalLayout();
                DispatchOnPreDraw();
            });
        }

        /// <summary>A subtree with its own observer joins a tree: its listeners move to the tree's observer.</summary>
        internal void Merge(ViewTreeObserver other)
        {
            if (other == null || other == this)
                return;
            _globalLayoutListeners.AddRange(other._globalLayoutListeners);
            _scrollChangedListeners.AddRange(other._scrollChangedListeners);
            _preDrawListeners.AddRange(other._preDrawListeners);
            GlobalLayout += other.GlobalLayout;
            ScrollChanged += other.ScrollChanged;
            other.IsAlive = false;
            if (other._globalLayoutListeners.Count > 0 || other._preDrawListeners.Count > 0)
                ScheduleLayout();
        }

        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }

        public interface IOnScrollChangedListener : IJavaObject
        {
            void OnScrollChanged();
        }

        public interface IOnPreDrawListener : IJavaObject
        {
            bool OnPreDraw();
        }
    }
}
