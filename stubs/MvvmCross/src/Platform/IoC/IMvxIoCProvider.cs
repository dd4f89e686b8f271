// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.IoC
{
    /// <summary>
    /// The resolver the app hands to MvvmCross at setup (<see cref="MvvmCross.Core.Platform.MvxSetup"/>);
    /// the app implements it over its own container.
    /// </summary>
    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;
    }
}
