namespace Android.Views
{
    public class KeyEvent : InputEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
            // Wall-clock milliseconds; Android event times use the SystemClock.uptimeMillis base.
            EventTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }

        public override long EventTime { get; }
    }
}
