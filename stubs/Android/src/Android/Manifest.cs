namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string Camera = "android.permission.CAMERA";
            public const string GetAccounts = "android.permission.GET_ACCOUNTS";
            public const string Internet = "android.permission.INTERNET";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string Vibrate = "android.permission.VIBRATE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
