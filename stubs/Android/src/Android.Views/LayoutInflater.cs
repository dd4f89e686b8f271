using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Builds views from the app's layout files (Resources/layout/NAME.xml): the element name is the view class,
    /// each view is made through its (Context, IAttributeSet) constructor, with &lt;include&gt; and &lt;merge&gt;.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly string[] ShortNamePrefixes = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        private static readonly object TypeLock = new object();
        private static Dictionary<string, Type> _typesByName;
        private static int _indexedAssemblyCount;

        protected LayoutInflater(Context context) => Context = context;

        protected LayoutInflater(LayoutInflater original, Context newContext) : this(newContext)
        {
            Factory = original.Factory;
            Factory2 = original.Factory2;
        }

        protected LayoutInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Makes a new inflater on every call; Android's from returns the context's
        /// LAYOUT_INFLATER_SERVICE instance, so repeated calls for one context share it.
        /// </summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public virtual Context Context { get; }

        /// <summary>
        /// Can be set any number of times, and setting Factory2 leaves Factory alone; Android
        /// throws IllegalStateException on a second factory set, and setFactory2 sets Factory too.
        /// </summary>
        public IFactory Factory { get; set; }

        public IFactory2 Factory2 { get; set; }

        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(this, newContext);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Android's own row of a single-choice dialog (android.R.layout.select_dialog_singlechoice, not an app file).
            if (resource == Android.Resource.Layout.SelectDialogSingleChoice && !attachToRoot)
                return new Widget.CheckedTextView(Context) { Id = Android.Resource.Id.Text1 };
            var layout = LoadLayout(resource);
            var element = layout.Root;
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException($"<merge /> can be used only with a valid ViewGroup root and attachToRoot=true (layout {LayoutName(resource)}).");
                InflateChildren(root, element, layout.Name, false);
                return root;
            }

            var attrs = new XmlAttributeSet(element, layout.Name);
            var view = CreateViewFromTag(root, element.Name.LocalName, attrs);
            ViewGroup.LayoutParams layoutParams = null;
            if (root != null)
            {
                layoutParams = root.GenerateLayoutParams(attrs);
                if (!attachToRoot)
                    view.LayoutParameters = layoutParams;
            }
            InflateChildren(view, element, layout.Name);
            if (root != null && attachToRoot)
            {
                root.AddView(view, layoutParams);
                return root;
            }
            return view;
        }

        protected virtual View OnCreateView(string name, IAttributeSet attrs) => CreateView(name, null, attrs);

        protected virtual View OnCreateView(View parent, string name, IAttributeSet attrs) => OnCreateView(name, attrs);

        /// <summary>Makes the view of one element, by the full or short class name, through its (Context, IAttributeSet) constructor.</summary>
        public View CreateView(string name, string prefix, IAttributeSet attrs)
        {
            var fullName = prefix == null ? name : prefix + name;
            // Found case-insensitively among loaded View types, with a leading com. optional;
            // Android loads exactly the named Java class.
            var type = FindViewType(fullName);
            if (type == null)
                throw new InflateException($"{attrs?.PositionDescription}: Error inflating class {fullName}: no such view type is loaded.");
            // Non-public constructors count here too; Android's getConstructor accepts only a
            // public one.
            var constructor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            if (constructor == null)
                throw new InflateException($"{attrs?.PositionDescription}: Error inflating class {fullName}: {type.FullName} has no (Context, IAttributeSet) constructor.");
            try
            {
                return (View)constructor.Invoke(new object[] { Context, attrs });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException($"{attrs?.PositionDescription}: Error inflating class {fullName}: {e.InnerException?.Message}", e.InnerException);
            }
        }

        private View CreateViewFromTag(View parent, string name, XmlAttributeSet attrs)
        {
            if (name == "view")
                name = attrs.ClassAttribute ?? throw new InflateException($"{attrs.PositionDescription}: <view> without class.");
            // Factory is tried when Factory2 gives null; Android asks Factory only when no
            // Factory2 is set.
            var view = Factory2?.OnCreateView(parent, name, Context, attrs) ?? Factory?.OnCreateView(name, Context, attrs);
            // Dotted names also reach OnCreateView here; Android sends them straight to
            // createView.
            return view ?? OnCreateView(parent, name, attrs);
        }

        private void InflateChildren(View parent, XElement element, string layoutName, bool finishInflate = true)
        {
            foreach (var child in element.Elements())
            {
                var name = child.Name.LocalName;
                switch (name)
                {
                    case "requestFocus":
                        parent.RequestFocus();
                        continue;
                    // Skipped here; Android sets a keyed tag on the parent from the element's id
                    // and value.
                    case "tag":
                        continue;
                    case "include":
                        InflateInclude(parent, child, layoutName);
                        continue;
                    case "merge":
                        throw new InflateException($"{layoutName}: <merge /> must be the root element.");
                }

                var group = parent as ViewGroup ?? throw new InflateException($"{layoutName}: <{name}> inside a {parent.GetType().Name}, which is no ViewGroup.");
                var attrs = new XmlAttributeSet(child, layoutName);
                var view = CreateViewFromTag(parent, name, attrs);
                var layoutParams = group.GenerateLayoutParams(attrs);
                InflateChildren(view, child, layoutName);
                group.AddView(view, layoutParams);
            }
            if (finishInflate)
                parent.FinishInflate();
        }

        private void InflateInclude(View parent, XElement include, string layoutName)
        {
            var group = parent as ViewGroup ?? throw new InflateException($"{layoutName}: <include /> can only be used inside a ViewGroup.");
            var includeAttrs = new XmlAttributeSet(include, layoutName);
            var layoutId = XmlAttributeSet.ResolveReference((string)include.Attribute("layout"))
                ?? throw new InflateException($"{layoutName}: <include /> without a valid layout reference ({(string)include.Attribute("layout")}).");
            var layout = LoadLayout(layoutId);
            var element = layout.Root;
            if (element.Name.LocalName == "merge")
            {
                InflateChildren(parent, element, layout.Name, false);
                return;
            }

            var attrs = new XmlAttributeSet(element, layout.Name);
            var view = CreateViewFromTag(parent, element.Name.LocalName, attrs);
            var layoutParams = includeAttrs.GetAttributeValue(AttributeNames.Android, "layout_width") != null
                ? group.GenerateLayoutParams(includeAttrs)
                : group.GenerateLayoutParams(attrs);
            InflateChildren(view, element, layout.Name);
            var id = includeAttrs.GetAttributeResourceValue(AttributeNames.Android, "id", View.NoId);
            if (id != View.NoId)
                view.Id = id;
            switch (includeAttrs.GetAttributeValue(AttributeNames.Android, "visibility"))
            {
                case "visible": view.Visibility = ViewStates.Visible; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "gone": view.Visibility = ViewStates.Gone; break;
            }
            group.AddView(view, layoutParams);
        }

        private static string LayoutName(int resource) => ResourceTable.GetName(resource, "layout") ?? resource.ToString();

        private static (XElement Root, string Name) LoadLayout(int resource)
        {
            var name = ResourceTable.GetName(resource, "layout");
            if (name == null)
                throw new InflateException($"Layout resource {resource} is not a known resource id of the app.");
            var path = System.IO.Path.Combine(ResourceTable.ResourcesDirectory ?? string.Empty, "layout", name + ".xml");
            if (!File.Exists(path))
                throw new InflateException($"Layout resource '{name}' ({resource}) not found: no file {path}.");
            return (XDocument.Load(path).Root, "layout/" + name + ".xml");
        }

        /// <summary>Short names in Android.Widget/Views/Webkit; dotted names as full type name, case-insensitive, with or without "com.", or as a [Register] name.</summary>
        internal static Type FindViewType(string name)
        {
            lock (TypeLock)
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (_typesByName == null || assemblies.Length != _indexedAssemblyCount)
                    _typesByName = IndexViewTypes(assemblies);
                _indexedAssemblyCount = assemblies.Length;
                var key = name.ToLowerInvariant();
                if (!name.Contains('.'))
                {
                    foreach (var prefix in ShortNamePrefixes)
                        if (_typesByName.TryGetValue((prefix + name).ToLowerInvariant(), out var shortType))
                            return shortType;
                    return null;
                }
                if (_typesByName.TryGetValue(key, out var type))
                    return type;
                if (key.StartsWith("com.") && _typesByName.TryGetValue(key.Substring(4), out type))
                    return type;
                return null;
            }
        }

        private static Dictionary<string, Type> IndexViewTypes(Assembly[] assemblies)
        {
            var index = new Dictionary<string, Type>();
            foreach (var assembly in assemblies)
            {
                if (assembly.IsDynamic)
                    continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    if (type.IsAbstract || !typeof(View).IsAssignableFrom(type))
                        continue;
                    index.TryAdd(type.FullName.Replace('+', '.').ToLowerInvariant(), type);
                    var register = type.GetCustomAttributesData().FirstOrDefault(a => a.AttributeType.Name == "RegisterAttribute");
                    if (register?.ConstructorArguments.Count > 0 && register.ConstructorArguments[0].Value is string javaName)
                        index.TryAdd(javaName.Replace('/', '.').ToLowerInvariant(), type);
                }
            }
            return index;
        }

        public interface IFactory : IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        public interface IFactory2 : IFactory
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }
    }
}
