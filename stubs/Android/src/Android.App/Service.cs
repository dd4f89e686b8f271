using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>A background component started by Context.StartService: OnCreate once, OnStartCommand per start, OnDestroy when stopped.</summary>
    public abstract class Service : ContextWrapper
    {
        protected Service()
            : base((Context)null)
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Application Application => ActivityThread.CurrentApplication;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnCreate()
        {
        }

        /// <summary>
        /// Always gives Sticky here. Android calls onStart first and gives StickyCompatibility for
        /// apps that target very old SDKs.
        /// </summary>
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public virtual void OnDestroy()
        {
        }

        public void StopSelf() => ActivityThread.StopService(new Intent(this, GetType()));
    }
}
