// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Core.Platform
{
    /// <summary>
    /// MvvmCross settings made by the setup. The app changes none of them.
    /// </summary>
    public interface IMvxSettings
    {
        bool AlwaysRaiseInpcOnUserInterfaceThread { get; set; }
    }
}
