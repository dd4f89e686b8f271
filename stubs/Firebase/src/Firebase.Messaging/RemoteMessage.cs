namespace Firebase.Messaging
{
    /// <summary>A push message: its data pairs.</summary>
    public sealed class RemoteMessage : Java.Lang.Object
    {
        private RemoteMessage(string to, IDictionary<string, string> data)
        {
            To = to;
            Data = data;
        }

        public string To { get; }

        public IDictionary<string, string> Data { get; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly string _to;
            private readonly Dictionary<string, string> _data = new Dictionary<string, string>();

            public Builder(string to)
            {
                _to = to;
            }

            public Builder AddData(string key, string value)
            {
                _data[key] = value;
                return this;
            }

            public RemoteMessage Build() => new RemoteMessage(_to, new Dictionary<string, string>(_data));
        }
    }
}
