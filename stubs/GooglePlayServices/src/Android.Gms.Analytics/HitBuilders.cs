namespace Android.Gms.Analytics
{
    /// <summary>Builds hits as the parameter maps Google Analytics sends (&amp;t, &amp;ec, &amp;ea, &amp;el).</summary>
    public class HitBuilders : Java.Lang.Object
    {
        public class ScreenViewBuilder : Java.Lang.Object
        {
            public IDictionary<string, string> Build() => new Dictionary<string, string> { ["&t"] = "screenview" };
        }

        public class EventBuilder : Java.Lang.Object
        {
            private readonly Dictionary<string, string> _hit = new Dictionary<string, string> { ["&t"] = "event" };

            public EventBuilder SetCategory(string category) => Set("&ec", category);

            public EventBuilder SetAction(string action) => Set("&ea", action);

            public EventBuilder SetLabel(string label) => Set("&el", label);

            public IDictionary<string, string> Build() => new Dictionary<string, string>(_hit);

            private EventBuilder Set(string key, string value)
            {
                _hit[key] = value;
                return this;
            }
        }
    }
}
