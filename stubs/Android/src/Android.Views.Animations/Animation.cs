using Android.Runtime;

namespace Android.Views.Animations
{
    /// <summary>A view animation: it starts and, unless it repeats forever, ends after its duration; it moves nothing.</summary>
    public abstract class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;

        private int _generation;

        protected Animation() { }

        protected Animation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public virtual long Duration { get; set; }

        public virtual long StartOffset { get; set; }

        public virtual int RepeatCount { get; set; }

        public virtual bool FillAfter { get; set; }

        public virtual IInterpolator Interpolator { get; set; }

        public bool HasStarted { get; private set; }

        public bool HasEnded { get; private set; }

        private IAnimationListener _listener;

        public void SetAnimationListener(IAnimationListener listener) => _listener = listener;

        internal void Run(View view)
        {
            var generation = ++_generation;
            HasStarted = true;
            HasEnded = false;
            _listener?.OnAnimationStart(this);
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            if (RepeatCount == Infinite)
                return;
            // OnAnimationRepeat is never called, unlike Android, which calls it at each repeat; a
            // single end fires after all repeats.
            new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(() =>
            {
                if (generation == _generation)
                    End();
            }, StartOffset + Duration * (RepeatCount + 1));
        }

        public virtual void Cancel()
        {
            if (!HasStarted || HasEnded)
                return;
            End();
        }

        private void End()
        {
            _generation++;
            HasEnded = true;
            _listener?.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationStart(Animation animation);

            void OnAnimationEnd(Animation animation);

            void OnAnimationRepeat(Animation animation);
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) => Animation = animation;

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) => Animation = animation;

            public Animation Animation { get; }
        }
    }
}
