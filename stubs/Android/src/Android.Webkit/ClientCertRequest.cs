namespace Android.Webkit
{
    public abstract class ClientCertRequest : Java.Lang.Object
    {
        public abstract string Host { get; }

        public abstract int Port { get; }

        public abstract void Cancel();

        public abstract void Ignore();
    }
}
