namespace Android.Views
{
    /// <summary>
    /// The stand-in's screen: the root views of the windows shown (activity windows, dialogs, popups), bottom to top.
    /// Adding attaches a root to the window (its views get OnAttachedToWindow); removing detaches it. The device reads these.
    /// </summary>
    public static class ShownWindows
    {
        private static readonly List<View> RootViews = new List<View>();

        public static event EventHandler Changed;

        public static IReadOnlyList<View> Roots => RootViews.ToArray();

        public static View Top => RootViews.Count == 0 ? null : RootViews[RootViews.Count - 1];

        /// <summary>What Context.GetSystemService(Context.WindowService) hands out.</summary>
        public static IWindowManager WindowManager { get; } = new WindowManagerImpl();

        public static void Add(View root)
        {
            if (root == null || RootViews.Contains(root))
                return;
            RootViews.Add(root);
            root.DispatchAttachedToWindow();
            root.ViewTreeObserver.ScheduleLayout();
            Changed?.Invoke(null, EventArgs.Empty);
        }

        public static void Remove(View root)
        {
            if (root == null || !RootViews.Remove(root))
                return;
            root.DispatchDetachedFromWindow();
            Changed?.Invoke(null, EventArgs.Empty);
        }

        private sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();

            public void AddView(View view, ViewGroup.LayoutParams @params)
            {
                view.LayoutParameters = @params;
                Add(view);
            }

            public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;

            public void RemoveView(View view) => Remove(view);

            public void RemoveViewImmediate(View view) => Remove(view);
        }
    }
}
