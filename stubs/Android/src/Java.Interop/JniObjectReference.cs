namespace Java.Interop
{
    public readonly struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public bool IsValid => Handle != IntPtr.Zero;
    }
}
