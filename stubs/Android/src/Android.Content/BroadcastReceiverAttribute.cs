namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Exported { get; set; }

        public string Permission { get; set; }
    }
}
