namespace Com.Segment.Analytics
{
    /// <summary>What is known of a user, by name.</summary>
    public sealed class Traits : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public IReadOnlyDictionary<string, object> Values => _values;

        /// <summary>
        /// PutValue is the only setter in this stub; the library's Traits also has typed ones such
        /// as PutEmail and PutName.
        /// </summary>
        public Traits PutValue(string key, object value)
        {
            _values[key] = value;
            return this;
        }
    }
}
