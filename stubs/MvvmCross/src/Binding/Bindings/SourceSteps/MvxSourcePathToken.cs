// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Reflection;

namespace MvvmCross.Binding.Bindings.SourceSteps
{
    /// <summary>
    /// One step of a source path: a property, or an indexer with its arguments.
    /// </summary>
    public sealed class MvxSourcePathToken
    {
        private readonly object[] _indexArguments;

        public MvxSourcePathToken(PropertyInfo property, object[] indexArguments = null)
        {
            Property = property;
            _indexArguments = indexArguments;
        }

        public MvxSourcePathToken(FieldInfo field)
        {
            Field = field;
        }

        public PropertyInfo Property { get; }

        public FieldInfo Field { get; }

        public Type ValueType => Property?.PropertyType ?? Field.FieldType;

        public bool IsIndexer => _indexArguments != null;

        /// <summary>
        /// Whether a PropertyChanged with this name concerns this step ("Item[]" for an indexer;
        /// an empty name concerns every step).
        /// </summary>
        public bool IsChangedBy(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return true;
            }

            return IsIndexer
                ? propertyName == "Item[]" || propertyName == "Item"
                : propertyName == (Property?.Name ?? Field.Name);
        }

        public object GetValue(object parent)
        {
            return Field != null ? Field.GetValue(parent) : Property.GetValue(parent, _indexArguments);
        }

        public void SetValue(object parent, object value)
        {
            if (Field != null)
            {
                Field.SetValue(parent, value);
            }
            else if (Property.CanWrite)
            {
                Property.SetValue(parent, value, _indexArguments);
            }
            else if (!IsIndexer && parent?.GetType().GetProperty(Property.Name) is { CanWrite: true } runtimeProperty)
            {
                // As MvvmCross binds by name: a property read-only on the declared interface may be writable on the object.
                runtimeProperty.SetValue(parent, value);
            }
        }

        public override string ToString()
        {
            return IsIndexer ? "[" + string.Join(",", _indexArguments) + "]" : Property?.Name ?? Field.Name;
        }
    }
}
