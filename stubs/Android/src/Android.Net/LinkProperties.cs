namespace Android.Net
{
    public sealed class LinkProperties : Java.Lang.Object
    {
        internal LinkProperties(string interfaceName)
        {
            InterfaceName = interfaceName;
        }

        public string InterfaceName { get; }
    }
}
