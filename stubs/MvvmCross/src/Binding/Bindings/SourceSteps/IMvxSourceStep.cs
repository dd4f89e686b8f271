// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.Bindings.SourceSteps
{
    /// <summary>
    /// The source side of a binding: a path read from the data context, followed as it changes.
    /// GetValue gives <see cref="MvvmCross.Platform.Converters.MvxBindingConstant.UnsetValue"/> while
    /// the path cannot be read (a null on the way).
    /// </summary>
    public interface IMvxSourceStep : IDisposable
    {
        object DataContext { get; set; }

        Type SourceType { get; }

        object GetValue();

        void SetValue(object value);

        event EventHandler Changed;
    }
}
