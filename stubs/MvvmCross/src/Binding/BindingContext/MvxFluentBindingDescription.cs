// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// One binding of a set: For names the target (a property or event of the target, or a
    /// registered custom binding), ForTargetBindingFactory gives the target binding itself, To the
    /// source path, ByCombining several paths and a combiner. Apply makes the binding and registers
    /// it with the owner's binding context, whose data context it starts from.
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentApplicable
        where TTarget : class
    {
        private readonly IMvxBindingContextOwner _bindingContextOwner;
        private readonly TTarget _target;
        private readonly MvxBindingDescription _description = new MvxBindingDescription();

        public MvxFluentBindingDescription(IMvxBindingContextOwner bindingContextOwner, TTarget target)
        {
            _bindingContextOwner = bindingContextOwner;
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            _description.TargetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
        {
            var tokens = MvxSourcePathParser.Parse(targetPropertyPath);
            if (tokens.Count != 1 || tokens[0].IsIndexer)
            {
                throw new NotSupportedException("A target is one property of the target: " + targetPropertyPath);
            }

            return For(tokens[0].ToString());
        }

        public MvxFluentBindingDescription<TTarget, TSource> ForTargetBindingFactory(Func<TTarget, IMvxTargetBinding> targetBindingFactory)
        {
            _description.TargetBindingFactory = target => targetBindingFactory((TTarget)target);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourcePropertyPath)
        {
            _description.SourcePaths = new[] { MvxSourcePathParser.Parse(sourcePropertyPath) };
            _description.Combiner = null;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ByCombining(IMvxValueCombiner combiner, params Expression<Func<TSource, object>>[] properties)
        {
            _description.SourcePaths = properties.Select(MvxSourcePathParser.Parse).ToList();
            _description.Combiner = combiner;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
        {
            _description.Mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => Mode(MvxBindingMode.OneWay);

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay() => Mode(MvxBindingMode.TwoWay);

        public MvxFluentBindingDescription<TTarget, TSource> OneTime() => Mode(MvxBindingMode.OneTime);

        public MvxFluentBindingDescription<TTarget, TSource> OneWayToSource() => Mode(MvxBindingMode.OneWayToSource);

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            _description.Converter = converter;
            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallback)
        {
            _description.FallbackValue = fallback;
            return this;
        }

        public void Apply()
        {
            var bindingContext = _bindingContextOwner.BindingContext
                ?? throw new InvalidOperationException(_bindingContextOwner.GetType().FullName + " has no binding context to bind in.");
            // If For was never called, the target name stays null here. MvvmCross fills in the
            // default binding name of the target's type instead.
            var binding = new MvxFullBinding(_target, _description);
            binding.DataContext = bindingContext.DataContext;
            bindingContext.RegisterBinding(_target, binding);
        }
    }
}
