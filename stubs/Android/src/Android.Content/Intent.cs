using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
    /// <summary>A description of something to start: an app component (by type) or an action on data that another app would handle.</summary>
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionEdit = "android.intent.action.EDIT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        private Bundle _extras;
        private HashSet<string> _categories;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
        }

        public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type)
            : this(packageContext, type)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            Package = o.Package;
            Component = o.Component;
            Flags = o.Flags;
            _categories = o._categories == null ? null : new HashSet<string>(o._categories);
            _extras = o._extras == null ? null : new Bundle(o._extras);
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string DataString => Data?.ToString();

        public string Scheme => Data?.Scheme;

        public string Type { get; set; }

        public string Package { get; set; }

        public ComponentName Component { get; set; }

        public ActivityFlags Flags { get; set; }

        public ICollection<string> Categories => _categories;

        /// <summary>A copy of the extras, or null when there are none.</summary>
        public Bundle Extras => _extras == null ? null : new Bundle(_extras);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            Type = null;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            Data = null;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            (_categories ??= new HashSet<string>()).Add(category);
            return this;
        }

        public bool HasCategory(string category) => _categories?.Contains(category) == true;

        public bool HasExtra(string name) => _extras?.ContainsKey(name) == true;

        public Intent PutExtra(string name, string value) => Put(b => b.PutString(name, value));

        public Intent PutExtra(string name, int value) => Put(b => b.PutInt(name, value));

        public Intent PutExtra(string name, long value) => Put(b => b.PutLong(name, value));

        public Intent PutExtra(string name, bool value) => Put(b => b.PutBoolean(name, value));

        public Intent PutExtra(string name, double value) => Put(b => b.PutDouble(name, value));

        public Intent PutExtra(string name, string[] value) => Put(b => b.PutStringArray(name, value));

        public Intent PutExtra(string name, byte[] value) => Put(b => b.PutByteArray(name, value));

        public Intent PutExtra(string name, Bundle value) => Put(b => b.PutBundle(name, value));

        public Intent PutExtra(string name, IParcelable value) => Put(b => b.PutParcelable(name, value));

        public Intent PutExtras(Bundle extras) => Put(b => b.PutAll(extras));

        public void RemoveExtra(string name) => _extras?.Remove(name);

        public string GetStringExtra(string name) => _extras?.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => _extras?.GetInt(name, defaultValue) ?? defaultValue;

        public long GetLongExtra(string name, long defaultValue) => _extras?.GetLong(name, defaultValue) ?? defaultValue;

        public bool GetBooleanExtra(string name, bool defaultValue) => _extras?.GetBoolean(name, defaultValue) ?? defaultValue;

        public string[] GetStringArrayExtra(string name) => _extras?.GetStringArray(name);

        public byte[] GetByteArrayExtra(string name) => _extras?.GetByteArray(name);

        public Bundle GetBundleExtra(string name) => _extras?.GetBundle(name);

        public Java.Lang.Object GetParcelableExtra(string name) => _extras?.GetParcelable(name);

        /// <summary>
        /// Takes the first queried match even when a component is set, whereas Android looks up
        /// that component directly.
        /// </summary>
        public ActivityInfo ResolveActivityInfo(PackageManager pm, PackageInfoFlags flags) =>
            pm.QueryIntentActivities(this, flags).FirstOrDefault()?.ActivityInfo;

        /// <summary>
        /// With no component, this names the package (or "android") and the action when any
        /// activity matches, whereas Android returns the matched activity's own package and class.
        /// </summary>
        public ComponentName ResolveActivity(PackageManager pm) =>
            Component ?? (pm.QueryIntentActivities(this, 0).Count > 0 ? new ComponentName(Package ?? "android", Action) : null);

        public static Intent CreateChooser(Intent target, string title) => CreateChooser(target, title == null ? null : new Java.Lang.String(title));

        /// <summary>
        /// Only the target and the title (as a string) are stored, whereas Android also copies the
        /// target's URI grant flags and clip data onto the chooser.
        /// </summary>
        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            if (title != null)
            {
                chooser.PutExtra(ExtraTitle, title.ToString());
            }

            return chooser;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (_categories != null) parts.Add("cat=[" + string.Join(",", _categories) + "]");
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (Flags != 0) parts.Add("flg=0x" + ((int)Flags).ToString("x"));
            if (Package != null) parts.Add("pkg=" + Package);
            if (Component != null) parts.Add("cmp=" + Component.FlattenToString());
            if (_extras != null) parts.Add("(has extras)");
            return "Intent { " + string.Join(" ", parts) + " }";
        }

        private Intent Put(Action<Bundle> put)
        {
            put(_extras ??= new Bundle());
            return this;
        }
    }
}
