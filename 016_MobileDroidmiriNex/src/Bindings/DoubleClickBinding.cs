/*
 * Runs a bound command when the view is double-tapped. Every touch on the view is handed to a
 * gesture detector built in the constructor, whose listener relays a double tap to OnDoubleTap,
 * which executes the most recently bound command, if any, with a null parameter.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using MvvmCross.Binding.Droid.Target;
using System;
using System.Windows.Input;


namespace Mobile.Droid.miriNex.Bindings
{
    public class DoubleClickBinding : MvxAndroidTargetBinding
    {       
        public const string Name = "DoubleClickBinding";


        public DoubleClickBinding(View view)
            : base(view)
        {
            _view = view;
            _view.Touch += OnTouch;
            
            var listener = new DoubleTapRelayListener(OnDoubleTap);
            _gestureDetector = new GestureDetectorForDoubleClickBindingWithLogs(_view.Context, listener);
        }

        public override Type TargetType => typeof(ICommand);

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // The detector may already be disposed when a touch arrives, so events are only
            // forwarded while it is live.
            if (!_gestureDetector.IsDisposed)
            {
                _gestureDetector.OnTouchEvent(e.Event);
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            _command = (ICommand)value;
        }

        private void OnDoubleTap()
        {
            _command?.Execute(null);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // The touch handler is removed first, so no further touch reaches the detector
                // after it is disposed.
                _view.Touch -= OnTouch;
                _gestureDetector.DisposeFromOurCode();
            }

            base.Dispose(isDisposing);
        }

        private readonly GestureDetectorForDoubleClickBindingWithLogs _gestureDetector;
        private readonly View _view;
        private ICommand _command;
    }
}
