using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Content
{
    /// <summary>The app's view of the device. ContextImpl is the one real context; every other context wraps it.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string AccessibilityService = "accessibility";
        public const string AccountService = "account";
        public const string ActivityService = "activity";
        public const string AlarmService = "alarm";
        public const string AudioService = "audio";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string DownloadService = "download";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string TelephonyService = "phone";
        public const string VibratorService = "vibrator";
        public const string WindowService = "window";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public abstract Context ApplicationContext { get; }

        public abstract Resources Resources { get; }

        public abstract Resources.Theme Theme { get; }

        public abstract string PackageName { get; }

        public abstract PackageManager PackageManager { get; }

        public abstract Looper MainLooper { get; }

        public abstract ContentResolver ContentResolver { get; }

        public abstract Java.IO.File FilesDir { get; }

        public abstract Java.IO.File CacheDir { get; }

        public abstract ApplicationInfo ApplicationInfo { get; }

        public abstract ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode);

        public abstract Java.Lang.Object GetSystemService(string name);

        public abstract void StartActivity(Intent intent);

        /// <summary>
        /// The options are dropped here, whereas Android passes them on with the activity start.
        /// </summary>
        public virtual void StartActivity(Intent intent, Bundle options) => StartActivity(intent);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public abstract ComponentName StartService(Intent service);

        public abstract bool StopService(Intent service);

        public abstract void SendBroadcast(Intent intent);

        public abstract Context CreateConfigurationContext(Configuration overrideConfiguration);

        public abstract Java.IO.File GetExternalFilesDir(string type);

        public abstract Permission CheckSelfPermission(string permission);

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        /// <summary>
        /// Built from the plain string here, so styling in the resource is lost, unlike Android's
        /// getText.
        /// </summary>
        public Java.Lang.ICharSequence GetTextFormatted(int resId) => new Java.Lang.String(Resources.GetString(resId));

        public string GetText(int resId) => Resources.GetString(resId);

        public Drawable GetDrawable(int id) => Resources.GetDrawable(id, Theme);

        public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id, Theme);

        public ColorStateList GetColorStateList(int id) => Resources.GetColorStateList(id, Theme);

        public TypedArray ObtainStyledAttributes(int[] attrs) => Theme.ObtainStyledAttributes(attrs);

        public TypedArray ObtainStyledAttributes(int resid, int[] attrs) => Theme.ObtainStyledAttributes(resid, attrs);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => Theme.ObtainStyledAttributes(set, attrs, 0, 0);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) =>
            Theme.ObtainStyledAttributes(set, attrs, defStyleAttr, defStyleRes);

        public virtual void SetTheme(int resid) => Theme.ApplyStyle(resid, true);
    }
}
