using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>A progress bar the user drags; SlideTo is how the device moves it, raising ProgressChanged with FromUser.</summary>
    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context) { }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        private IOnSeekBarChangeListener _listener;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;

        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        /// <summary>
        /// The listener and the event handlers are kept apart here, and all of them are called. In
        /// Xamarin.Android, the events are raised through the single listener slot that this method
        /// sets.
        /// </summary>
        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) => _listener = l;

        internal override void ChangeProgress(int progress, bool fromUser)
        {
            var old = Progress;
            base.ChangeProgress(progress, fromUser);
            if (old == Progress)
                return;
            _listener?.OnProgressChanged(this, Progress, fromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        /// <summary>The user drags the thumb to a value.</summary>
        public void SlideTo(int progress)
        {
            _listener?.OnStartTrackingTouch(this);
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            ChangeProgress(progress, true);
            _listener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }

        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);

            void OnStartTrackingTouch(SeekBar seekBar);

            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }

        public class StartTrackingTouchEventArgs : EventArgs
        {
            public StartTrackingTouchEventArgs(SeekBar seekBar) => SeekBar = seekBar;

            public SeekBar SeekBar { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar) => SeekBar = seekBar;

            public SeekBar SeekBar { get; }
        }
    }
}
