// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Core.Platform
{
    /// <summary>
    /// The app's MvvmCross setup. Initialize runs InitializePrimary, whose first step hands the
    /// app's resolver, made by <see cref="CreateIocProvider"/>, to <see cref="Mvx"/>, and then
    /// InitializeSecondary. Each step is a hook a platform setup adds to; the settings, the string
    /// parser and the view dispatcher are registered in the resolver when it is a
    /// <see cref="MvxSimpleIoCProvider"/>.
    /// </summary>
    public abstract class MvxSetup
    {
        public virtual void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        public virtual void InitializePrimary()
        {
            InitializeIoC();
            InitializeFirstChance();
            InitializePlatformServices();
            InitializeSettings();
            InitializeSingletonCache();
        }

        public virtual void InitializeSecondary()
        {
            InitializeStringToTypeParser();
            InitializeCommandHelper();
            PerformBootstrapActions();
            InitializeViewDispatcher();
            InitializeLifetimeMonitor();
            InitializeLastChance();
        }

        protected virtual void InitializeIoC()
        {
            Mvx.IoCProvider = CreateIocProvider();
        }

        protected abstract IMvxIoCProvider CreateIocProvider();

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializePlatformServices()
        {
        }

        protected virtual void InitializeSettings()
        {
            RegisterSingleton(CreateSettings());
        }

        protected virtual IMvxSettings CreateSettings()
        {
            return new MvxSettings();
        }

        protected virtual void InitializeSingletonCache()
        {
        }

        protected virtual void InitializeStringToTypeParser()
        {
            RegisterSingleton(CreateStringToTypeParser());
        }

        protected virtual MvxStringToTypeParser CreateStringToTypeParser()
        {
            return new MvxStringToTypeParser();
        }

        protected virtual void InitializeCommandHelper()
        {
        }

        protected virtual void PerformBootstrapActions()
        {
        }

        protected virtual void InitializeViewDispatcher()
        {
            var dispatcher = CreateViewDispatcher();
            if (dispatcher != null)
            {
                RegisterSingleton(dispatcher);
                ViewDispatcher = dispatcher;
            }
        }

        /// <summary>The platform's UI-thread dispatcher, once set up (bindings move source changes to the UI thread through it).</summary>
        public static IMvxMainThreadDispatcher ViewDispatcher { get; private set; }

        protected virtual IMvxMainThreadDispatcher CreateViewDispatcher()
        {
            return null;
        }

        protected virtual void InitializeLifetimeMonitor()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        protected static void RegisterSingleton<T>(T instance) where T : class
        {
            (Mvx.IoCProvider as MvxSimpleIoCProvider)?.RegisterSingleton(instance);
        }
    }
}
