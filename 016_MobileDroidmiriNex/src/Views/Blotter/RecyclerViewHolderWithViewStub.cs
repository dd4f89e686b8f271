/*
 * Defers the costly part of a recycler view holder's setup until the holder is attached to a
 * window. Each attach creates a new cancellation token and hands four steps to a per-holder
 * scheduler in a fixed order: inflating the ViewStub, the post-inflation hook, localization and
 * binding. Detaching cancels that token. A set of flags lets callers clear bindings and later
 * restore them, but only once binding has run at least once. Subclasses supply the stub id, the
 * bindings and the preview handling.
 */
using System;
using Android.Views;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Services;
using Mobile.ViewModels.Blotter;
using MvvmCross.Platform.Platform;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public abstract class RecyclerViewHolderWithViewStub<TViewModel> : MvxRecyclerViewHolder, IBindableViewHolder,
        IViewHolderWithPreview
    {
        /// <summary>
        /// Created once per holder in the constructor and used for every later attach.
        /// </summary>
        private readonly IOneTimeOperationScheduler _scheduler;

        private bool _bindingsApplied;
        private bool _isAttachedToWindow;
        /// <summary>
        /// Set by the first Bind and never reset, so RestoreBindings cannot bind a holder whose
        /// stub is not yet inflated.
        /// </summary>
        private bool _readyToBind;
        /// <summary>
        /// Replaced on each attach and cancelled on detach, so it always stands for the current
        /// attachment.
        /// </summary>
        private IPrivateCancellationToken _attachedToken = new PrivateCancellationToken();

        protected abstract int ViewStubResourceId { get; }

        [UsedImplicitly]
        public bool IsAttachedToWindow
        {
            get => _isAttachedToWindow;
            set
            {
                // Raises the change event only on a real change, so repeated attach or detach
                // calls notify once.
                if (_isAttachedToWindow == value)
                {
                    return;
                }

                _isAttachedToWindow = value;

                IsAttachedToWindowChanged.Raise(this);
            }
        }

        protected RecyclerViewHolderWithViewStub([NotNull] View itemView,
            IMvxAndroidBindingContext context) : base(itemView.NotNull(), context)
        {
            // Cancels the initial token so the holder starts out in the detached state.
            _attachedToken.Cancel();
            // Type name plus a runtime id gives each holder's scheduler its own name, such as two
            // holders of the same type getting different names.
            var name = $"{GetType().Name} {RuntimeIdProvider.GenerateId()}";
            _scheduler = RootResolver.Instance.Resolve<IOneTimeOperationSchedulerFactory>().Create(name);
        }

        public void ClearBindings()
        {
            _bindingsApplied = false;

            BindingContext?.ClearAllBindings();
        }

        public void RestoreBindings()
        {
            // Rebinds only if Bind has run before and ClearBindings has run since.
            if (_readyToBind && !_bindingsApplied)
            {
                Bind();
            }
        }

        public void UpdatePreview(object viewModel)
        {
            // The explicit cast throws InvalidCastException if a non-null object of another type
            // is passed.
            OnUpdatePreview((TViewModel) viewModel);
        }

        [UsedImplicitly] public event EventHandler? IsAttachedToWindowChanged;

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // A fresh token is needed because the previous one was cancelled on detach.
            _attachedToken = new PrivateCancellationToken();

            // Each step is enqueued under its own key with the current token, in the order
            // inflate, hook, localize, bind.
            EnqueueIfNotDone(Inflate, nameof(Inflate));
            EnqueueIfNotDone(OnViewStubInflated, nameof(OnViewStubInflated));
            EnqueueIfNotDone(Localize, nameof(Localize));
            EnqueueIfNotDone(Bind, nameof(Bind));

            IsAttachedToWindow = true;
        }

        protected virtual void OnViewStubInflated()
        {
        }
        
        private void EnqueueIfNotDone(Action operation, string operationKey)
        {
            _scheduler.EnqueueIfNotDone(operation, operationKey, _attachedToken.PublicToken);
        }

        private void Inflate()
        {
            ItemView.FindViewById<ViewStub>(ViewStubResourceId).Inflate();
        }

        public override void OnDetachedFromWindow()
        {
            // The flag is cleared before cancelling, so handlers of the change event run while the
            // token is still live.
            IsAttachedToWindow = false;

            _attachedToken.Cancel();

            base.OnDetachedFromWindow();
        }

        protected virtual void Localize()
        {
        }
        
        protected abstract void OnUpdatePreview(TViewModel viewModel);

        private void Bind()
        {
            // Marks the holder as bindable, which RestoreBindings checks.
            _readyToBind = true;

            _bindingsApplied = true;
            // The holder itself is the binding target and TViewModel is the source.
            var bindingSet = this.CreateBindingSet<RecyclerViewHolderWithViewStub<TViewModel>, TViewModel>();
            CreateBindings(bindingSet);

            bindingSet.Apply();
        }

        protected virtual void CreateBindings([NotNull]MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<TViewModel>, TViewModel> bindingSet)
        {
        }

        // ReSharper disable once UnusedMethodReturnValue.Global
        public new T FindViewById<T>(int id) where T : View
        {
            // Hides the base method and searches within ItemView.
            return ItemView.FindViewById<T>(id);
        }
    }
}
