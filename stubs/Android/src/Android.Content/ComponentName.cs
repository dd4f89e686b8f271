namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// Null package or class names are stored as given here, whereas Android's ComponentName
        /// throws NullPointerException for either.
        /// </summary>
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context pkg, Type cls)
            : this(pkg?.PackageName, Java.Lang.Class.FromType(cls).Name)
        {
            Type = cls;
        }

        public ComponentName(Context pkg, string cls)
            : this(pkg?.PackageName, cls)
        {
        }

        public string PackageName { get; }

        public string ClassName { get; }

        public string ShortClassName => ClassName?.StartsWith(PackageName + ".", StringComparison.Ordinal) == true ? ClassName.Substring(PackageName.Length) : ClassName;

        /// <summary>The .NET type of the component when known.</summary>
        public Type Type { get; internal set; }

        public string FlattenToString() => PackageName + "/" + ClassName;

        public override bool Equals(object obj) => obj is ComponentName c && c.PackageName == PackageName && c.ClassName == ClassName;

        public override int GetHashCode() => HashCode.Combine(PackageName, ClassName);

        public override string ToString() => "ComponentInfo{" + FlattenToString() + "}";
    }
}
