namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public int Size() => _values.Count;

        public ICollection<string> KeySet() => _values.Keys.ToList();

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public void Put(string key, string value) => _values[key] = value;

        public void Put(string key, int value) => _values[key] = value;

        public void Put(string key, long value) => _values[key] = value;

        public void Put(string key, bool value) => _values[key] = value;

        public void Put(string key, double value) => _values[key] = value;

        public void PutNull(string key) => _values[key] = null;

        public void Remove(string key) => _values.Remove(key);

        /// <summary>
        /// A bool reads "True" here, where Java's toString gives "true", and doubles follow the
        /// current .NET culture.
        /// </summary>
        public string GetAsString(string key) => _values.TryGetValue(key, out var value) ? value?.ToString() : null;

        public object Get(string key) => _values.TryGetValue(key, out var value) ? value : null;
    }
}
