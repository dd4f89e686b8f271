namespace Android.Graphics.Drawables
{
    /// <summary>The first entry whose state spec matches the current state is shown (a negative id means "not in that state").</summary>
    public class StateListDrawable : Drawable
    {
        private readonly List<(int[] Spec, Drawable Drawable)> _entries = new List<(int[], Drawable)>();
        private Drawable _current;

        public int StateCount => _entries.Count;

        public override bool IsStateful => true;

        /// <summary>
        /// When no entry matches, this returns the drawable itself, where Android returns null.
        /// </summary>
        public override Drawable Current => _current ?? Pick(GetState()) ?? this;

        public void AddState(int[] stateSet, Drawable drawable)
        {
            _entries.Add((stateSet ?? Array.Empty<int>(), drawable));
            _current = Pick(GetState());
        }

        public int[] GetStateSet(int index) => _entries[index].Spec;

        public Drawable GetStateDrawable(int index) => _entries[index].Drawable;

        protected override bool OnStateChange(int[] state)
        {
            var next = Pick(state);
            var changed = next != _current;
            _current = next;
            return changed;
        }

        private Drawable Pick(int[] state) =>
            _entries.FirstOrDefault(e => e.Spec.All(s => s >= 0 ? state.Contains(s) : !state.Contains(-s))).Drawable;
    }
}
