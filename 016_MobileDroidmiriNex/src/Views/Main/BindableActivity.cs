/*
 * Activity base class that attaches an MvvmCross binding context and fills it with a view model
 * resolved from the container. OnCreate creates the binding context and asks to be called on the
 * main thread once services are initialized. That callback resolves the dispatcher and the
 * TViewModel and dispatches the DataContext assignment. Every wait and dispatch uses one
 * cancellation token, whose source OnDestroy ends before it clears bindings.
 */
using System;
using System.Threading;

using Android.OS;
using Android.Runtime;

using Core.Framework.Extension.Application;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;

using Mobile.Domain.Application;
using Mobile.Droid.miriNex.MvxConfiguration;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

using Mobile.Droid.Infrastructure.Extensions;

using Mobile.Infrastructure.Bootstrapper;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class BindableActivity<TViewModel> : RtlLanguageDirectionSupportActivity, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
        where TViewModel : class
    {
        /// <summary>
        /// Created in each constructor. Its token is given to the initialization wait and the
        /// dispatch so they are tied to this activity's lifetime.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly CancellationToken _cancellationToken;

        protected BindableActivity(IntPtr ptr, JniHandleOwnership ownership) : base(ptr, ownership)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        protected BindableActivity()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        public TViewModel ViewModel
        {
            // Returns null when there is no data context or it is not a TViewModel.
            get => DataContext as TViewModel;
            protected set => DataContext = value;
        }

        public object DataContext
        {
            get => BindingContext?.DataContext; 
            // Has no effect until OnCreate has created BindingContext, so a value set earlier is
            // dropped.
            protected set
            {
                if (BindingContext != null)
                    BindingContext.DataContext = value;
            }
        }

        public IMvxBindingContext BindingContext { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            BindingContext = new BindingContext(this, this);

            ServicesInitializedStatus.Instance.ExecuteInMainThreadWhenInitialized(
                MainThreadOnServicesReady,
                _cancellationToken);
        }

        private void MainThreadOnServicesReady()
        {
            var dispathcer = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            // Resolved here rather than in OnCreate because the container can be used only after
            // services are initialized.
            var viewModel = Resolver.Instance.Resolve<TViewModel>();

            dispathcer.ExecuteAsync(() =>
                                    {
                                        DataContext = viewModel;
                                    }, DispatcherPriority.Middle, _cancellationToken);
        }

        protected override void OnDestroy()
        {
            // Ends the token source first, so queued work holding its token is dealt with before
            // bindings are cleared and the base activity is destroyed.
            _cancellationTokenSource.CancelAndDispose();
            BindingContext?.ClearAllBindings();

            base.OnDestroy();
        }
    }
}
