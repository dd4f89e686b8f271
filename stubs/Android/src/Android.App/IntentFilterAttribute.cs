namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }

        public string DataScheme { get; set; }

        public string DataHost { get; set; }

        public string DataPathPrefix { get; set; }

        public string DataMimeType { get; set; }

        public string[] DataSchemes { get; set; }

        public string[] DataHosts { get; set; }

        public bool AutoVerify { get; set; }

        public int Priority { get; set; }
    }
}
