// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// The target side of a binding: sets the value on the view, and reports the view's own
    /// changes through ValueChanged (for two-way bindings).
    /// </summary>
    public interface IMvxTargetBinding : IMvxBinding
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);

        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }
}
