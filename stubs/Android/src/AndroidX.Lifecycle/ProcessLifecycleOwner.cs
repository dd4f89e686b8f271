namespace AndroidX.Lifecycle
{
    /// <summary>The lifecycle of the whole app process.</summary>
    public class ProcessLifecycleOwner : Java.Lang.Object
    {
        private static readonly ProcessLifecycleOwner Instance = new ProcessLifecycleOwner();

        public static ProcessLifecycleOwner Get() => Instance;
    }
}
