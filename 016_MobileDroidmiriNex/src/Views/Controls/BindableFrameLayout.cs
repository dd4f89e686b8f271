using System.Threading;
using Android.Content;
using Android.Util;
using Android.Widget;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Domain.Application;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// Bindable FrameLayout with support of Inflate On Demand and
	/// creation and disposal of binding behavior on attach and detach from window 
	/// </summary>
	/// <typeparam name="TView">View type</typeparam>
	/// <typeparam name="TViewModel">ViewModel type</typeparam>
	public abstract class BindableFrameLayout<TView, TViewModel> : FrameLayout, IBindable<TViewModel>, IInflateOnDemand
		where TView : BindableFrameLayout<TView, TViewModel>
		where TViewModel : class
	{
		private IBindingBehavior _bindingBehavior;

		/// <summary>
		/// Token for cancelling asynchronous inflation of the View
		/// </summary>
		protected CancellationToken _inflateCancellationToken;

		/// <summary>
		/// TokenSource for cancelling asynchronous inflation of the View
		/// </summary>
		private CancellationTokenSource _inflateCancellationTokenSource;

		/// <summary>
		/// We store this state because sometime when detaching from window, Android sends a detach state event to the view even if it doesn't have the attach state event, 
		/// and at the same time it doesn't have the OnDetachedFromWindow event. 
		/// To prevent BindingBehavior from being disposed twice, we store this state so we can check before disposing. 
		/// We can't replace this check by a bool isAttachedInflated field because we are actually getting the state event before the OnDetachedFromWindow event.
		/// </summary>
		private bool _isAttachedToWindow;

		/// <summary>
		/// We store this state because sometime View's inflation is handled between different binding behaviors, 
		/// so we are making sure that a view will be deflated only once during lifecycle.
		/// </summary>
		private bool _isDetachedFromWindow;

		/// <summary>
		/// Mark view as inflated on demand
		/// Need to prevent building trees on accessing again
		/// </summary>
		private bool _isInflatedOnDemand;

		/// <summary>
		/// Get a value indicating that the Layout is inflated
		/// </summary>
		private bool IsLayoutInflated { get; set; }

		/// <summary>
		/// Get a value indicating level of priority of the view's inflation
		/// If equal to InflatePriority.Highest the view will be inflated synchronously while the containing window is attaching
		/// This priority need for first tab's text view (in Flex Tabs View control) because in another case we'll get blink effect when tabs from RecycleView will be attached to the StickyTabs View.
		/// If equal to InflatePriority.Manual the containing view will call InflateOnDemand method itself when it need.
		/// This priority option should be used if needed bindings defined in BindingSet GenericType<TView,TViewModel> class.
		/// Otherwise (if needed bindings are defined in inherited from BindingSet class from which it will be impossible to get TView),
		/// the parent view have to call InflateOnDemand method itself.
		/// </summary>
		protected virtual InflatePriority InflatePriority => InflatePriority.Low;

		protected BindableFrameLayout(Context context)
			: this(context, null)
		{
		}

		protected BindableFrameLayout(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
			// Registration is undone by the finalizer, not by Dispose.
			MemoryMonitorService.Add(this);

			// The constructor creates a source so the token is valid before the first attach; each
			// attach replaces it.
			_inflateCancellationTokenSource = new CancellationTokenSource();
			_inflateCancellationToken = _inflateCancellationTokenSource.Token;
			BindingContext = new MvxBindingContext();

			// InflatePriority is virtual and read here during base construction, so an override
			// must not depend on subclass fields set in its own constructor.
			if (InflatePriority == InflatePriority.Highest)
				Inflate(); // initialize here because it has highest priority, to avoid blinking (need for containers with unique through the recycle descendant items inflated) 
		}

		[MvxSetToNullAfterBinding]
		public TViewModel DataContext
		{
			get => (TViewModel)BindingContext.DataContext;
			set => BindingContext.DataContext = value;
		}

		public IMvxBindingContext BindingContext { get; set; }

		void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
		{
			// bindingSet is always generic MvxFluentBindingDescriptionSet<TView, TViewModel> here.
			CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
		}

		public virtual bool Prebind(TViewModel viewModel)
			=> false;

		public void InflateOnDemand()
		{
			// Both flags are checked so that a layout already inflated by the scheduler or in the
			// constructor is not inflated twice.
			if (_isInflatedOnDemand || IsLayoutInflated)
				return;

			Inflate();
			_isInflatedOnDemand = true;
		}

		private void Inflate()
		{
			if (IsLayoutInflated)
				return;

			AddSubviews();
			IsLayoutInflated = true;

			// If not yet attached, bindings are created later by OnAttachedToWindow once the
			// layout is inflated.
			if (!_isAttachedToWindow)
				return;

			HandleLayoutAttachedToWindow();
		}

		public override void StartAnimation(Android.Views.Animations.Animation animation)
		{
			// Animations are ignored until subviews exist, since there is nothing inflated to
			// animate.
			if (IsLayoutInflated)
				base.StartAnimation(animation);
		}

		/// <summary>
		/// Initialize subviews manually
		/// </summary>
		protected abstract void AddSubviews();

		/// <summary>
		/// Occurs when the containing View attaches to the window.
		/// It can occur after the View is initialized and inflated.
		/// </summary>
		protected virtual void OnLayoutAttachedToWindow()
		{
			_isDetachedFromWindow = false;
		}

		/// <summary>
		/// Override to create bindings in concrete View
		/// </summary>
		protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
		{
		}

		/// <summary>
		/// Indicates that the Layout is attached to a window
		/// </summary>
		protected sealed override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			_isAttachedToWindow = true;
			_isDetachedFromWindow = false;

			// A fresh source per attach, because the previous one is cancelled and disposed on
			// detach.
			_inflateCancellationTokenSource = new CancellationTokenSource();
			_inflateCancellationToken = _inflateCancellationTokenSource.Token;

			// Manual priority leaves inflation to the parent calling InflateOnDemand; the token
			// cancels a scheduled inflate if the view detaches first.
			if (!IsLayoutInflated && InflatePriority != InflatePriority.Manual)
			{
				RootResolver.Instance.Resolve<IViewActionScheduler>()
					.InvokeOrSchedule(Inflate, InflatePriority, _inflateCancellationToken);
			}

			// When inflation is scheduled instead of run immediately, Inflate itself calls
			// HandleLayoutAttachedToWindow after it completes.
			else if (IsLayoutInflated)
				HandleLayoutAttachedToWindow();
		}

		private void HandleLayoutAttachedToWindow()
		{
			OnLayoutAttachedToWindow();
			// A new binding behavior is created on every attach and disposed on detach.
			_bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView)this);
		}

		/// <summary>
		/// Occurs when the containing View detaches from the window.
		/// </summary>
		protected virtual void OnLayoutDetachedFromWindow()
		{
		}

		private void HandleLayoutDetachedFromWindow()
		{
			// Null when the view detaches before inflation ever attached bindings.
			_bindingBehavior?.Dispose();
			OnLayoutDetachedFromWindow();
		}

		/// <summary>
		/// Indicates that the Layout has been detached from a window
		/// Android can call it without calling OnAttachedToWindow method
		/// </summary>
		protected sealed override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			// Guards against a second detach without an intervening attach; every attach resets
			// the flag.
			if (_isDetachedFromWindow)
				return;

			_isDetachedFromWindow = true;
			_isAttachedToWindow = false;

			// Stops any inflation still pending in the scheduler for this attach.
			_inflateCancellationTokenSource.CancelAndDispose();

			if (IsLayoutInflated)
				HandleLayoutDetachedFromWindow();
		}

		~BindableFrameLayout()
		{
			MemoryMonitorService.Remove();
		}

		protected override void Dispose(bool disposing)
		{
			// Skipped when already cancelled on detach, where the source was also disposed.
			if (disposing && !_inflateCancellationTokenSource.IsCancellationRequested)
				_inflateCancellationTokenSource.CancelAndDispose();

			base.Dispose(disposing);
		}
	}
}
