namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
        public const int SslNotyetvalid = 0;
        public const int SslExpired = 1;
        public const int SslIdmismatch = 2;
        public const int SslUntrusted = 3;
        public const int SslDateInvalid = 4;
        public const int SslInvalid = 5;

        public SslError(int error, string url)
        {
            PrimaryError = error;
            Url = url;
        }

        public int PrimaryError { get; }

        public string Url { get; }

        /// <summary>
        /// Android's text also names the certificate and puts "on URL:" before the address.
        /// </summary>
        public override string ToString() => $"primary error: {PrimaryError} url: {Url}";
    }
}
