namespace Firebase.RemoteConfig
{
    public sealed class FirebaseRemoteConfigSettings : Java.Lang.Object
    {
        private FirebaseRemoteConfigSettings()
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            public FirebaseRemoteConfigSettings Build() => new FirebaseRemoteConfigSettings();
        }
    }
}
