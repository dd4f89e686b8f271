// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// What a view model is started with, or saves its state to, through the lifecycle calls of
    /// <see cref="IMvxViewModel"/>. The view models here only pass it on.
    /// </summary>
    public interface IMvxBundle
    {
    }
}
