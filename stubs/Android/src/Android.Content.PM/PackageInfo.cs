namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }

        public int VersionCode { get; set; }

        /// <summary>
        /// VersionCode and LongVersionCode are stored apart here, so setting one leaves the other
        /// unchanged; on Android the long code is built from the version code and its major part.
        /// </summary>
        public long LongVersionCode { get; set; }

        public long FirstInstallTime { get; set; }

        public long LastUpdateTime { get; set; }

        public ApplicationInfo ApplicationInfo { get; set; }
    }
}
