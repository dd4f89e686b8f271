namespace Android.Nfc
{
    /// <summary>This device has no NFC: GetDefaultAdapter gives null, as on such a phone.</summary>
    public sealed class NfcAdapter : Java.Lang.Object
    {
        private NfcAdapter()
        {
        }

        public static NfcAdapter GetDefaultAdapter(Android.Content.Context context) => null;
    }
}
