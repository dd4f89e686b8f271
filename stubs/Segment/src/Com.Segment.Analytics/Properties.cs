namespace Com.Segment.Analytics
{
    /// <summary>The properties of a tracked event, by name.</summary>
    public sealed class Properties : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public IReadOnlyDictionary<string, object> Values => _values;

        /// <summary>
        /// PutAll is the only setter in this stub; the library's Properties also has typed ones
        /// such as PutRevenue and PutValue.
        /// </summary>
        public void PutAll(IDictionary<string, object> values)
        {
            foreach (var pair in values)
            {
                _values[pair.Key] = pair.Value;
            }
        }
    }
}
