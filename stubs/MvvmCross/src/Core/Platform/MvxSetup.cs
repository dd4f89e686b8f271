// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Core.Platform
{
    /// <summary>
    /// The app's MvvmCross setup. Initialize hands the app's resolver, made by
    /// <see cref="CreateIocProvider"/>, to <see cref="Mvx"/>.
    /// </summary>
    public abstract class MvxSetup
    {
        public virtual void Initialize()
        {
            InitializeIoC();
        }

        protected virtual void InitializeIoC()
        {
            Mvx.IoCProvider = CreateIocProvider();
        }

        protected abstract IMvxIoCProvider CreateIocProvider();
    }
}
