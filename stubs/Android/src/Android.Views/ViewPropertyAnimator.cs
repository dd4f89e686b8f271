/*
 * Nothing changes in between: each property jumps to its target when the timer ends, so
 * Interpolator is never used, and listener callbacks always get null for the animator.
 */
using Android.Animation;

namespace Android.Views
{
    /// <summary>Collects target values; on the next main-loop turn it runs the start action, then after the delay and duration sets the values and runs the end action.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View _view;
        private readonly Dictionary<string, Action<View>> _targets = new Dictionary<string, Action<View>>();
        private Java.Lang.IRunnable _startAction;
        private Java.Lang.IRunnable _endAction;
        private Animator.IAnimatorListener _listener;
        private bool _scheduled;
        private int _generation;

        internal ViewPropertyAnimator(View view) => _view = view;

        public long Duration { get; private set; } = 300;

        public long StartDelay { get; private set; }

        public ITimeInterpolator Interpolator { get; private set; }

        public ViewPropertyAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public ViewPropertyAnimator SetStartDelay(long startDelay)
        {
            StartDelay = startDelay;
            return this;
        }

        public ViewPropertyAnimator SetInterpolator(ITimeInterpolator interpolator)
        {
            Interpolator = interpolator;
            return this;
        }

        public ViewPropertyAnimator SetListener(Animator.IAnimatorListener listener)
        {
            _listener = listener;
            return this;
        }

        public ViewPropertyAnimator WithStartAction(Java.Lang.IRunnable runnable)
        {
            _startAction = runnable;
            return this;
        }

        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable)
        {
            _endAction = runnable;
            return this;
        }

        public ViewPropertyAnimator Alpha(float value) => Target(nameof(Alpha), v => v.Alpha = value);
        public ViewPropertyAnimator AlphaBy(float value) => Target(nameof(Alpha), v => v.Alpha += value);
        public ViewPropertyAnimator TranslationX(float value) => Target(nameof(TranslationX), v => v.TranslationX = value);
        public ViewPropertyAnimator TranslationY(float value) => Target(nameof(TranslationY), v => v.TranslationY = value);
        public ViewPropertyAnimator TranslationXBy(float value) => Target(nameof(TranslationX), v => v.TranslationX += value);
        public ViewPropertyAnimator TranslationYBy(float value) => Target(nameof(TranslationY), v => v.TranslationY += value);
        public ViewPropertyAnimator X(float value) => Target(nameof(X), v => v.X = value);
        public ViewPropertyAnimator Y(float value) => Target(nameof(Y), v => v.Y = value);
        public ViewPropertyAnimator ScaleX(float value) => Target(nameof(ScaleX), v => v.ScaleX = value);
        public ViewPropertyAnimator ScaleY(float value) => Target(nameof(ScaleY), v => v.ScaleY = value);
        public ViewPropertyAnimator Rotation(float value) => Target(nameof(Rotation), v => v.Rotation = value);

        private ViewPropertyAnimator Target(string name, Action<View> apply)
        {
            _targets[name] = apply;
            Schedule();
            return this;
        }

        public void Start() => Schedule();

        /// <summary>
        /// Pending targets are dropped, so a cancelled animation leaves the view as it was, not
        /// part-way as in Android.
        /// </summary>
        public void Cancel()
        {
            if (!_scheduled)
                return;
            _scheduled = false;
            _generation++;
            _targets.Clear();
            _listener?.OnAnimationCancel(null);
            _listener?.OnAnimationEnd(null);
        }

        private void Schedule()
        {
            if (_scheduled)
                return;
            _scheduled = true;
            var generation = ++_generation;
            var handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);
            handler.Post(() =>
            {
                if (generation != _generation)
                    return;
                _startAction?.Run();
                _listener?.OnAnimationStart(null);
                handler.PostDelayed(() => Finish(generation), StartDelay + Duration);
            });
        }

        private void Finish(int generation)
        {
            if (generation != _generation)
                return;
            _scheduled = false;
            var targets = _targets.Values.ToArray();
            _targets.Clear();
            var endAction = _endAction;
            _startAction = null;
            _endAction = null;
            foreach (var apply in targets)
                apply(_view);
            _listener?.OnAnimationEnd(null);
            endAction?.Run();
        }
    }
}
