using System.Reflection;

namespace Android.Runtime
{
    /// <summary>
    /// The app's resource constants (its generated <c>Resource</c> class), found by reflection as Android finds them,
    /// and the folder holding its resource files (layout/, values/, ...).
    /// </summary>
    public static class ResourceTable
    {
        private static readonly object _lock = new object();
        private static readonly Dictionary<string, string> _kindByAndroidType = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["id"] = "Id",
            ["layout"] = "Layout",
            ["drawable"] = "Drawable",
            ["color"] = "Color",
            ["dimen"] = "Dimension",
            ["string"] = "String",
            ["style"] = "Style",
            ["attr"] = "Attribute",
            ["styleable"] = "Styleable",
            ["integer"] = "Integer",
            ["font"] = "Font",
            ["mipmap"] = "Mipmap",
            ["anim"] = "Animation",
            ["animator"] = "Animator",
            ["bool"] = "Boolean",
            ["array"] = "Array",
            ["menu"] = "Menu",
            ["raw"] = "Raw",
            ["xml"] = "Xml",
            ["plurals"] = "Plurals",
        };

        private static string _resourcesDirectory;
        private static Assembly _appAssembly;
        private static Type _resourceClass;
        private static Dictionary<string, Dictionary<string, int>> _idsByKind;
        private static Dictionary<string, Dictionary<int, string>> _namesByKind;
        private static Dictionary<int, string> _names;

        /// <summary>The app's resource folder; "Resources" under the app's base directory unless set.</summary>
        public static string ResourcesDirectory
        {
            get => _resourcesDirectory ?? Path.Combine(AppContext.BaseDirectory, "Resources");
            set => _resourcesDirectory = value;
        }

        /// <summary>The assembly holding the app's Resource class; set when the Application subclass is created.</summary>
        public static Assembly AppAssembly
        {
            get => _appAssembly;
            set
            {
                lock (_lock)
                {
                    if (_appAssembly == value)
                    {
                        return;
                    }

                    _appAssembly = value;
                    _resourceClass = null;
                    _idsByKind = null;
                    _namesByKind = null;
                    _names = null;
                }
            }
        }

        /// <summary>The app's Resource class, or null when none is loaded.</summary>
        public static Type ResourceClass
        {
            get
            {
                Load();
                return _resourceClass;
            }
        }

        /// <summary>The id of resource NAME of a kind: a nested class name (Id, Layout, Dimension ...) or Android's type name (id, layout, dimen ...). 0 when unknown.</summary>
        public static int GetIdentifier(string name, string kind)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(kind))
            {
                return 0;
            }

            Load();
            return _idsByKind.TryGetValue(NormalizeKind(kind), out var ids) && ids.TryGetValue(name, out var id) ? id : 0;
        }

        /// <summary>The name of the resource with this id, of whatever kind; null when unknown.</summary>
        public static string GetName(int id)
        {
            Load();
            return _names.TryGetValue(id, out var name) ? name : null;
        }

        /// <summary>The name of the resource with this id among one kind; null when unknown.</summary>
        public static string GetName(int id, string kind)
        {
            Load();
            return _namesByKind.TryGetValue(NormalizeKind(kind), out var names) && names.TryGetValue(id, out var name) ? name : null;
        }

        /// <summary>The kind (nested class name) that holds this id, or null.</summary>
        public static string GetKind(int id)
        {
            Load();
            return _namesByKind.Where(p => p.Value.ContainsKey(id)).Select(p => p.Key).FirstOrDefault();
        }

        /// <summary>The int[] of a styleable (Resource.Styleable.NAME), or null.</summary>
        public static int[] GetStyleable(string name)
        {
            Load();
            var styleable = _resourceClass?.GetNestedType("Styleable", BindingFlags.Public | BindingFlags.NonPublic);
            return styleable?.GetField(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as int[];
        }

        /// <summary>Android's resource type name (id, layout, dimen ...) for a kind.</summary>
        public static string ToAndroidType(string kind)
        {
            var normalized = NormalizeKind(kind);
            return _kindByAndroidType.FirstOrDefault(p => p.Value == normalized).Key ?? kind.ToLowerInvariant();
        }

        /// <summary>The nested class name (Id, Layout, Dimension ...) for a kind or Android type name (id, layout, dimen ...).</summary>
        public static string GetKindName(string kind) => string.IsNullOrEmpty(kind) ? null : NormalizeKind(kind);

        private static string NormalizeKind(string kind)
        {
            if (_kindByAndroidType.TryGetValue(kind, out var nested))
            {
                return nested;
            }

            return _kindByAndroidType.Values.FirstOrDefault(v => string.Equals(v, kind, StringComparison.OrdinalIgnoreCase)) ?? kind;
        }

        private static void Load()
        {
            lock (_lock)
            {
                if (_idsByKind != null)
                {
                    return;
                }

                _resourceClass = FindResourceClass();
                var idsByKind = new Dictionary<string, Dictionary<string, int>>();
                var namesByKind = new Dictionary<string, Dictionary<int, string>>();
                var names = new Dictionary<int, string>();
                foreach (var nested in _resourceClass?.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic) ?? Type.EmptyTypes)
                {
                    var ids = new Dictionary<string, int>();
                    var byId = new Dictionary<int, string>();
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (field.FieldType != typeof(int))
                        {
                            continue;
                        }

                        var value = (int)field.GetValue(null);
                        ids[field.Name] = value;
                        byId.TryAdd(value, field.Name);
                        if (nested.Name != "Styleable")
                        {
                            names.TryAdd(value, field.Name);
                        }
                    }

                    idsByKind[nested.Name] = ids;
                    namesByKind[nested.Name] = byId;
                }

                _idsByKind = idsByKind;
                _namesByKind = namesByKind;
                _names = names;
            }
        }

        private static Type FindResourceClass()
        {
            if (_appAssembly != null)
            {
                var inApp = FindIn(_appAssembly);
                if (inApp != null)
                {
                    return inApp;
                }
            }

            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }

                var found = FindIn(assembly);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private static Type FindIn(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            return types.Where(t => t.Name == "Resource" && !t.IsNested && t.FullName != "Android.Resource" && t.GetNestedType("Id", BindingFlags.Public | BindingFlags.NonPublic) != null)
                        .OrderByDescending(t => t.GetNestedTypes().Length)
                        .FirstOrDefault();
        }
    }
}
