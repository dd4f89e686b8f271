using Android.Content;
using Java.Lang;

namespace Android.Widget
{
    /// <summary>A short message: showing it writes it to the device output ("[toast] ...") and keeps it as the last toast.</summary>
    public class Toast : Java.Lang.Object
    {
        public Toast(Context context) => Context = context;

        public Context Context { get; }

        public string Text { get; private set; }

        public ToastLength Duration { get; set; }

        /// <summary>The text of the toast shown last (what the device shows for a moment).</summary>
        public static string LastShown { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };

        public static Toast MakeText(Context context, ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.Resources.GetString(resId), duration);

        public void SetText(string text) => Text = text;

        public void Show()
        {
            LastShown = Text;
            Android.App.ActivityThread.DeviceOutput.WriteLine("[toast] " + Text);
            Android.App.ActivityThread.DeviceOutput.Flush();
        }

        public void Cancel() { }
    }
}
