namespace Android.Views
{
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }

        public WindowManagerLayoutParams(int w, int h) : base(w, h) { }

        public WindowManagerFlags Flags { get; set; }

        public SoftInput SoftInputMode { get; set; }

        public GravityFlags Gravity { get; set; }

        /// <summary>
        /// Starts at 0 here; Android's WindowManager.LayoutParams starts dimAmount at 1.
        /// </summary>
        public float DimAmount { get; set; }

        public float Alpha { get; set; } = 1f;

        public int X { get; set; }

        public int Y { get; set; }

        public int WindowAnimations { get; set; }
    }
}
