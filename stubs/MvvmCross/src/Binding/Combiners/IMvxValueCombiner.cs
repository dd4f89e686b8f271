// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.Bindings.SourceSteps;

namespace MvvmCross.Binding.Combiners
{
    /// <summary>
    /// Makes one value for the target out of several source values.
    /// </summary>
    public interface IMvxValueCombiner
    {
        Type SourceType(IEnumerable<IMvxSourceStep> steps);

        bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value);

        void SetValue(IEnumerable<IMvxSourceStep> steps, object value);
    }
}
