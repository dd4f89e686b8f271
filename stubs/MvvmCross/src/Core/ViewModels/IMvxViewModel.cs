// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// A screen's view model and the lifecycle calls its view makes on it.
    /// </summary>
    public interface IMvxViewModel : IMvxNotifyPropertyChanged
    {
        void Init(IMvxBundle parameters);

        void ReloadState(IMvxBundle state);

        void Start();

        void SaveState(IMvxBundle state);

        Task Initialize();
    }
}
