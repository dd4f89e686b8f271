namespace Android.OS
{
    public sealed class Bundle : BaseBundle, IParcelable
    {
        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            if (other != null)
            {
                PutAll(other);
            }
        }

        /// <summary>
        /// Each read makes a new writable bundle, whereas Android's Empty is one shared instance.
        /// </summary>
        public static Bundle Empty => new Bundle();

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle.Values)
            {
                Values[pair.Key] = pair.Value;
            }
        }

        public void PutByteArray(string key, byte[] value) => Values[key] = value;

        public byte[] GetByteArray(string key) => Values.TryGetValue(key, out var value) ? value as byte[] : null;

        public void PutFloat(string key, float value) => Values[key] = value;

        public float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var value) && value is float f ? f : defaultValue;

        public void PutBundle(string key, Bundle value) => Values[key] = value;

        public Bundle GetBundle(string key) => Values.TryGetValue(key, out var value) ? value as Bundle : null;

        public void PutParcelable(string key, IParcelable value) => Values[key] = value;

        public Java.Lang.Object GetParcelable(string key) => Values.TryGetValue(key, out var value) ? value as Java.Lang.Object : null;

        public void PutSerializable(string key, Java.Lang.Object value) => Values[key] = value;

        public Java.Lang.Object GetSerializable(string key) => Values.TryGetValue(key, out var value) ? value as Java.Lang.Object : null;
    }
}
