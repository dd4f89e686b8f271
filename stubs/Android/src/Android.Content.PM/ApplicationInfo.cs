namespace Android.Content.PM
{
    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string ClassName { get; set; }

        public string DataDir { get; set; }

        public int TargetSdkVersion { get; set; }

        /// <summary>
        /// MetaData starts as an empty Bundle here; on Android it is null when the manifest
        /// declares no meta-data.
        /// </summary>
        public Android.OS.Bundle MetaData { get; set; } = new Android.OS.Bundle();
    }
}
