namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }

        public bool Exported { get; set; }

        public bool Enabled { get; set; } = true;

        public string Permission { get; set; }

        public string Process { get; set; }
    }
}
