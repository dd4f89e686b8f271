// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.ComponentModel;

namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// An object that tells its subscribers when one of its properties changed.
    /// </summary>
    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
    }
}
