/*
 * Base class for custom-drawn views without child layouts that bind to a view model while attached
 * to a window. Construction registers the view with the memory monitor, runs the Initialize hook,
 * creates a fresh binding context and then calls OnInitialized, which applies styles, tries to
 * bind and localizes. Attaching makes a new cancellation token and starts an asynchronous bind.
 * Detaching clears the bindings and cancels that token, so a bind that is still waiting is
 * abandoned. Subclasses supply their bindings through CreateBindings.
 */
using System.Threading;
using Android.Content;
using Android.Util;
using Android.Views;
using Common.Domain.MemoryProfiling;
using Common.Domain.Performance;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Domain.Application;
using Mobile.Infrastructure;
using Mobile.ViewModels.Services.Performance;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public abstract class BindableViewWithoutLayout<TView, TViewModel> : View, 
		IBindable<TViewModel> where TView : BindableViewWithoutLayout<TView, TViewModel>, IMvxBindingContextOwner
		where TViewModel : class
	{
		/// <summary>
		/// Stops a second bind while the view is already bound; Unbind resets it so the next attach
		/// binds again.
		/// </summary>
		private bool _bound;
		private CancellationToken _attachedStateCancellationToken;
		private CancellationTokenSource _attachedStateCancellationTokenSource;
		private bool _isAttachedToWindow;

		protected BindableViewWithoutLayout(Context context) : base(context)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name} ctor"))
			{
				InitializeInternal(context);
			}
		}

		protected BindableViewWithoutLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name} ctor"))
			{
				InitializeInternal(context, attrs);
			}
		}

		public IMvxBindingContext BindingContext { get; set; }

		[MvxSetToNullAfterBinding]
		public TViewModel DataContext
		{
			get => (TViewModel)BindingContext.DataContext;
			set => BindingContext.DataContext = value;
		}

		public virtual bool Prebind(TViewModel viewModel)
			=> false;

		/// <summary>
		/// Only a BindingSetWrapper&lt;TView, TViewModel&gt; is accepted; any other IBindingSet
		/// fails the cast.
		/// </summary>
		public void CreateBindings(IBindingSet bindingSet)
		{
			// bindingSet is always generic MvxFluentBindingDescriptionSet<TView, TViewModel> here.
			CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
		}

		private void InitializeInternal(Context context, IAttributeSet attributeSet = null)
		{
			MemoryMonitorService.Add(this);

			// Initialize runs before BindingContext is assigned, so overrides must not read
			// DataContext there.
			Initialize(context, attributeSet);
			using (TimeLog.Start(this))
			using (SystemTrace.Measure(() => $"{GetType().Name} {nameof(InitializeInternal)}"))
			{
				SaveEnabled = true;
				BindingContext = new MvxBindingContext();
				OnInitialized();
			}
		}

		protected virtual void OnInitialized()
		{
			using (TimeLog.Start(this))
			using (SystemTrace.Measure(() => $"{GetType().Name} {nameof(OnInitialized)}"))
			{
				ApplyStyles();
				// During construction the view is not yet attached, so this call returns without
				// binding; the real bind comes from OnAttachedToWindow.
				BindIfNeeded();
				Localize();
			}
		}

		protected virtual void Initialize(Context context, IAttributeSet attributeSet)
		{
		}

		/// <summary>
		/// Override to create bindings in concrete View
		/// </summary>
		protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
		{
		}

		protected virtual void Localize()
		{
		}

		protected virtual void ApplyStyles()
		{
		}

		~BindableViewWithoutLayout()
		{
			MemoryMonitorService.Remove();
		}

		private void BindIfNeeded()
		{
			if (_bound || !_isAttachedToWindow)
				return;

			_bound = true;

			Bind(_attachedStateCancellationToken);
		}

		/// <summary>
		/// Callers cannot await this async void method. Cancellation is checked after each await
		/// because a detach can happen while it waits.
		/// </summary>
		private async void Bind(CancellationToken cancellationToken)
		{
			if (cancellationToken.IsCancellationRequested)
				return;

			using (SystemTrace.Measure(() => $"Bind {GetType().Name}"))
			{
				await RootResolver.Instance.Resolve<IMvxInitializationTask>().Instance;

				if (cancellationToken.IsCancellationRequested)
					return;

				var fluentBindingDescriptionSet = new MvxFluentBindingDescriptionSet<TView, TViewModel>((TView)this);

				// Bindings are created only after the view model has finished any pending
				// initialization.
				await DataContext.AwaitInitializationIfNeededAsync(cancellationToken);

				if (cancellationToken.IsCancellationRequested)
					return;

				CreateBindings(fluentBindingDescriptionSet);

				fluentBindingDescriptionSet.Apply();
			}
		}

		/// <summary>
		/// Indicates that the Layout is attached to a window
		/// </summary>
		protected sealed override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			_attachedStateCancellationTokenSource = new CancellationTokenSource();
			_attachedStateCancellationToken = _attachedStateCancellationTokenSource.Token;
			_isAttachedToWindow = true;
			BindIfNeeded();
		}

		/// <summary>
		/// Indicates that the Layout has been detached from a window
		/// Android can call it without calling OnAttachedToWindow method
		/// </summary>
		protected sealed override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			// Drops the click listener along with the bindings, so a detached view no longer
			// reacts to clicks.
			SetOnClickListener(null);
			Unbind();
			_isAttachedToWindow = false;

			// Cancelling stops a Bind that is still running; a new source is made on the next
			// attach.
			_attachedStateCancellationTokenSource.CancelAndDispose();
			_attachedStateCancellationTokenSource = null;
		}

		private void Unbind()
		{
			_bound = false;

			BindingContext.ClearAllBindings();
		}
	}
}
