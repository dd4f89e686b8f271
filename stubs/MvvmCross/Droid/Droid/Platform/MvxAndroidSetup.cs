// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Core.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Droid.Platform
{
    /// <summary>
    /// The MvvmCross setup of an Android app. The resolver it makes is a
    /// <see cref="MvxSimpleIoCProvider"/> holding the Android globals (this setup), the settings,
    /// the string parser and a dispatcher onto the main looper; InitializeLastChance registers the
    /// Android target bindings (FillTargetFactories).
    /// </summary>
    public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; }

        protected override IMvxIoCProvider CreateIocProvider()
        {
            return new MvxSimpleIoCProvider();
        }

        protected override void InitializePlatformServices()
        {
            RegisterSingleton<IMvxAndroidGlobals>(this);
            base.InitializePlatformServices();
        }

        protected override IMvxMainThreadDispatcher CreateViewDispatcher()
        {
            return new MvxAndroidMainThreadDispatcher();
        }

        protected override void InitializeLastChance()
        {
            InitializeBindingBuilder();
            base.InitializeLastChance();
        }

        protected virtual void InitializeBindingBuilder()
        {
            FillTargetFactories(MvxTargetBindingFactoryRegistry.Instance);
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextTargetBinding(view));
            registry.RegisterCustomBindingFactory<View>("Click", view => new MvxViewClickBinding(view));
            registry.RegisterCustomBindingFactory<View>("LongClick", view => new MvxViewLongClickBinding(view));
        }

        private sealed class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
        {
            private readonly Handler _handler = new Handler(Looper.MainLooper);

            public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
            {
                if (Looper.MyLooper() == Looper.MainLooper)
                {
                    action();
                    return true;
                }

                return _handler.Post(action);
            }
        }
    }
}
