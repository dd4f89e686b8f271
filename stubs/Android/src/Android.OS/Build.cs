namespace Android.OS
{
    /// <summary>The device: a plain phone running API level 30 (Android 11).</summary>
    public static class Build
    {
        public static string Manufacturer => "Stand-in";

        public static string Brand => "stand-in";

        public static string Model => "Stand-in Phone";

        public static string Device => "standin";

        public static string Product => "standin";

        public static string Hardware => "standin";

        public static string Fingerprint => "stand-in/standin/standin:11/RP1A/1:user/release-keys";

        public static string Serial => "unknown";

        public static IList<string> SupportedAbis => new[] { "x86_64" };

        public static class VERSION
        {
            /// <summary>
            /// Every value here is fixed, and SdkInt is always R (30), so checks for S or later are
            /// always false.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;

            public static string Release => "11";

            public static string Incremental => "1";

            public static string Codename => "REL";
        }
    }
}
