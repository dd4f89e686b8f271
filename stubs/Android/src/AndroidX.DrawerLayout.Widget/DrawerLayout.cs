/*
 * Drawers open and close at once, ignoring the animate flag, and DrawerSlide, DrawerStateChanged
 * and the listeners' slide and state callbacks are never raised, unlike AndroidX.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.DrawerLayout.Widget
{
    /// <summary>
    /// Content with drawers: a child whose layout_gravity is start/left/end/right is a drawer, invisible while closed
    /// (as Android lays it out) and visible while open; opening and closing raise the drawer events.
    /// </summary>
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;
        public const int LockModeLockedOpen = 2;
        public const int LockModeUndefined = 3;
        public const int StateIdle = 0;

        private const int Start = 8388611;
        private const int End = 8388613;
        private const int Left = 3;
        private const int Right = 5;

        private readonly List<IDrawerListener> _listeners = new List<IDrawerListener>();
        private readonly HashSet<View> _openDrawers = new HashSet<View>();
        private readonly Dictionary<int, int> _lockModes = new Dictionary<int, int>();

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        public event EventHandler<DrawerSlideEventArgs> DrawerSlide;

        public event EventHandler<DrawerStateChangedEventArgs> DrawerStateChanged;

        /// <summary>
        /// A null listener is stored here and fails later when events are dispatched, whereas
        /// AndroidX ignores a null listener.
        /// </summary>
        public void AddDrawerListener(IDrawerListener listener) => _listeners.Add(listener);

        public void RemoveDrawerListener(IDrawerListener listener) => _listeners.Remove(listener);

        public void SetDrawerLockMode(int lockMode)
        {
            SetDrawerLockMode(lockMode, Left);
            SetDrawerLockMode(lockMode, Right);
        }

        public void SetDrawerLockMode(int lockMode, int edgeGravity)
        {
            var gravity = Absolute(edgeGravity);
            _lockModes[gravity] = lockMode;
            var drawer = FindDrawer(gravity);
            if (drawer == null)
                return;
            if (lockMode == LockModeLockedClosed)
                CloseDrawer(drawer);
            else if (lockMode == LockModeLockedOpen)
                OpenDrawer(drawer);
        }

        public int GetDrawerLockMode(int edgeGravity) => _lockModes.TryGetValue(Absolute(edgeGravity), out var mode) ? mode : LockModeUnlocked;

        public bool IsDrawerOpen(int drawerGravity)
        {
            var drawer = FindDrawer(Absolute(drawerGravity));
            return drawer != null && _openDrawers.Contains(drawer);
        }

        public bool IsDrawerOpen(View drawer) => _openDrawers.Contains(drawer);

        /// <summary>
        /// True only while open here; AndroidX also counts a drawer that is partly slid on screen.
        /// </summary>
        public bool IsDrawerVisible(int drawerGravity) => IsDrawerOpen(drawerGravity);

        public void OpenDrawer(int gravity) => OpenDrawer(gravity, true);

        public void OpenDrawer(int gravity, bool animate)
        {
            var drawer = FindDrawer(Absolute(gravity)) ?? throw new Java.Lang.IllegalArgumentException($"No drawer view found with gravity {gravity}");
            OpenDrawer(drawer);
        }

        /// <summary>
        /// Any view is accepted and made visible here, whereas AndroidX throws
        /// IllegalArgumentException when the view is not a drawer.
        /// </summary>
        public void OpenDrawer(View drawerView)
        {
            if (!_openDrawers.Add(drawerView))
                return;
            drawerView.Visibility = ViewStates.Visible;
            // Listeners are called in the order they were added, whereas AndroidX calls them from
            // the last added to the first.
            foreach (var listener in _listeners.ToList())
                listener.OnDrawerOpened(drawerView);
            DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawerView));
        }

        public void CloseDrawer(int gravity) => CloseDrawer(gravity, true);

        public void CloseDrawer(int gravity, bool animate)
        {
            var drawer = FindDrawer(Absolute(gravity)) ?? throw new Java.Lang.IllegalArgumentException($"No drawer view found with gravity {gravity}");
            CloseDrawer(drawer);
        }

        public void CloseDrawer(View drawerView)
        {
            if (!_openDrawers.Remove(drawerView))
                return;
            drawerView.Visibility = ViewStates.Invisible;
            foreach (var listener in _listeners.ToList())
                listener.OnDrawerClosed(drawerView);
            DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawerView));
        }

        public void CloseDrawers()
        {
            foreach (var drawer in _openDrawers.ToList())
                CloseDrawer(drawer);
        }

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (DrawerGravity(child) != 0 && !_openDrawers.Contains(child))
                child.Visibility = ViewStates.Invisible;
        }

        public override void OnViewRemoved(View child)
        {
            base.OnViewRemoved(child);
            _openDrawers.Remove(child);
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(base.GenerateLayoutParams(attrs), ReadGravity(attrs));

        private static int ReadGravity(IAttributeSet attrs)
        {
            var value = attrs?.GetAttributeValue(AttributeNames.Android, "layout_gravity");
            if (string.IsNullOrEmpty(value))
                return 0;
            var gravity = 0;
            foreach (var part in value.Split('|'))
            {
                switch (part.Trim())
                {
                    case "start": gravity |= Start; break;
                    case "end": gravity |= End; break;
                    case "left": gravity |= Left; break;
                    case "right": gravity |= Right; break;
                }
            }

            return gravity;
        }

        private int DrawerGravity(View child) => child.LayoutParameters is LayoutParams lp ? Absolute(lp.Gravity) : 0;

        private View FindDrawer(int absoluteGravity)
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (DrawerGravity(child) == absoluteGravity && absoluteGravity != 0)
                    return child;
            }

            return null;
        }

        private int Absolute(int gravity)
        {
            var rtl = LayoutDirection == Android.Views.LayoutDirection.Rtl;
            if ((gravity & Start) == Start)
                return rtl ? Right : Left;
            if ((gravity & End) == End)
                return rtl ? Left : Right;
            return gravity & 7;
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source, int gravity) : base(source)
            {
                Gravity = gravity;
            }

            public int Gravity { get; set; }
        }

        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerSlide(View drawerView, float slideOffset);

            void OnDrawerOpened(View drawerView);

            void OnDrawerClosed(View drawerView);

            void OnDrawerStateChanged(int newState);
        }

        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs(View drawerView) => DrawerView = drawerView;

            public View DrawerView { get; }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs(View drawerView) => DrawerView = drawerView;

            public View DrawerView { get; }
        }

        public class DrawerSlideEventArgs : EventArgs
        {
            public DrawerSlideEventArgs(View drawerView, float slideOffset)
            {
                DrawerView = drawerView;
                SlideOffset = slideOffset;
            }

            public View DrawerView { get; }

            public float SlideOffset { get; }
        }

        public class DrawerStateChangedEventArgs : EventArgs
        {
            public DrawerStateChangedEventArgs(int newState) => NewState = newState;

            public int NewState { get; }
        }
    }
}
