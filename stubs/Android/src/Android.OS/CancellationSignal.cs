namespace Android.OS
{
    public sealed class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }

        /// <summary>
        /// Only sets the flag; Android's Cancel also runs a cancel listener, which this class has
        /// no way to register.
        /// </summary>
        public void Cancel() => IsCanceled = true;
    }
}
