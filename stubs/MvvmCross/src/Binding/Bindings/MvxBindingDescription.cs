// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// What one binding joins: the target (by name or by a target binding factory), the source
    /// (one path, or several paths and a combiner), the converter, the fallback and the mode.
    /// </summary>
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }

        public Func<object, IMvxTargetBinding> TargetBindingFactory { get; set; }

        public IReadOnlyList<IReadOnlyList<MvxSourcePathToken>> SourcePaths { get; set; } = new[] { (IReadOnlyList<MvxSourcePathToken>)Array.Empty<MvxSourcePathToken>() };

        public IMvxValueCombiner Combiner { get; set; }

        public IMvxValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public object FallbackValue { get; set; }

        public MvxBindingMode Mode { get; set; }
    }
}
