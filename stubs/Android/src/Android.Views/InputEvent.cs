namespace Android.Views
{
    public abstract class InputEvent : Java.Lang.Object
    {
        public abstract long EventTime { get; }
    }
}
