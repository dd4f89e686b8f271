namespace Android.Net
{
    public sealed class Network : Java.Lang.Object
    {
        internal Network(long handle)
        {
            NetworkHandle = handle;
        }

        public long NetworkHandle { get; }

        /// <summary>
        /// Prints the handle itself; Android prints the network's id, from which its handle is
        /// built, so the two texts differ.
        /// </summary>
        public override string ToString() => NetworkHandle.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
