// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// Base of the screen view models. The lifecycle calls are hooks: this base has no state of
    /// its own to start from, restore or save, so they do nothing until a subclass overrides them.
    /// </summary>
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void Init(IMvxBundle parameters)
        {
        }

        public virtual void ReloadState(IMvxBundle state)
        {
        }

        public virtual void Start()
        {
        }

        public virtual void SaveState(IMvxBundle state)
        {
        }

        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }
    }
}
