// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// The named values a view model is started with or saves its state to.
    /// </summary>
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }
}
