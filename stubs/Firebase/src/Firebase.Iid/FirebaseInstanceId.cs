namespace Firebase.Iid
{
    /// <summary>No push server issues a token here, so <see cref="Token"/> stays null (not issued yet).</summary>
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        private FirebaseInstanceId()
        {
        }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Token => null;
    }
}
