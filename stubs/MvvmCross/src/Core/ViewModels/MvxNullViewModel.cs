// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// A view model with nothing in it, for views that need a data context but show no data.
    /// </summary>
    public class MvxNullViewModel : MvxViewModel
    {
    }
}
