namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool AllowBackup { get; set; }

        public bool LargeHeap { get; set; }

        public bool Debuggable { get; set; }
    }
}
