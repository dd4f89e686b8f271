// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.Bindings.SourceSteps;

namespace MvvmCross.Binding.Combiners
{
    /// <summary>
    /// Base of the combiners: by default a combiner has no value and writes nothing back.
    /// </summary>
    public abstract class MvxValueCombiner : IMvxValueCombiner
    {
        public virtual Type SourceType(IEnumerable<IMvxSourceStep> steps)
        {
            return typeof(object);
        }

        public virtual bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
        {
            value = null;
            return false;
        }

        public virtual void SetValue(IEnumerable<IMvxSourceStep> steps, object value)
        {
        }
    }
}
