/*
 * An untyped base that lets one dictionary hold properties of different value types and still
 * reset them, check their flag or read them as object.
 */
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    internal abstract class ControlDependencyProperty
    {
        protected ControlDependencyProperty(ControlProperty property)
        {
            Property = property;
        }

        internal ControlProperty Property { get; }

        internal abstract bool IsPriorityValue { get; }

        internal abstract void Reset();

        internal abstract object GetValue();
    }
}
