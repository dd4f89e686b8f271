// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterCustomBindingFactory<TTarget>(string targetName, Func<TTarget, IMvxTargetBinding> factory)
            where TTarget : class;

        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }
}
