namespace BranchXamarinSDK
{
    public abstract class Branch
    {
        protected static Branch Instance { get; set; }

        public static bool Debug { get; set; }

        /// <summary>The instance made by <see cref="BranchAndroid.GetAutoInstance"/>; null before.</summary>
        public static Branch GetInstance() => Instance;

        public abstract void SetMaxRetries(int maxRetries);
    }
}
