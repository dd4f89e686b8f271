using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public class ContextWrapper : Context
    {
        private Context _base;

        public ContextWrapper(Context @base)
        {
            _base = @base;
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context BaseContext => _base;

        protected virtual void AttachBaseContext(Context @base)
        {
            if (_base != null)
            {
                throw new Java.Lang.IllegalStateException("Base context already set");
            }

            _base = @base;
        }

        internal void Attach(Context @base) => AttachBaseContext(@base);

        /// <summary>
        /// With no base attached, members throw IllegalStateException here, where Android's
        /// ContextWrapper fails with NullPointerException.
        /// </summary>
        private Context Base => _base ?? throw new Java.Lang.IllegalStateException($"{GetType().Name}: no base context is attached yet.");

        public override Context ApplicationContext => Base.ApplicationContext;

        public override Resources Resources => Base.Resources;

        public override Resources.Theme Theme => Base.Theme;

        public override string PackageName => Base.PackageName;

        public override PackageManager PackageManager => Base.PackageManager;

        public override Looper MainLooper => Base.MainLooper;

        public override ContentResolver ContentResolver => Base.ContentResolver;

        public override Java.IO.File FilesDir => Base.FilesDir;

        public override Java.IO.File CacheDir => Base.CacheDir;

        public override ApplicationInfo ApplicationInfo => Base.ApplicationInfo;

        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Base.GetSharedPreferences(name, mode);

        public override Java.Lang.Object GetSystemService(string name) => Base.GetSystemService(name);

        public override void StartActivity(Intent intent) => Base.StartActivity(intent);

        public override ComponentName StartService(Intent service) => Base.StartService(service);

        public override bool StopService(Intent service) => Base.StopService(service);

        public override void SendBroadcast(Intent intent) => Base.SendBroadcast(intent);

        public override Context CreateConfigurationContext(Configuration overrideConfiguration) => Base.CreateConfigurationContext(overrideConfiguration);

        public override Java.IO.File GetExternalFilesDir(string type) => Base.GetExternalFilesDir(type);

        public override Permission CheckSelfPermission(string permission) => Base.CheckSelfPermission(permission);
    }
}
