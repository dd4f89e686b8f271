/*
 * Serves as a base for data-bound ConstraintLayout controls whose layout inflation can be deferred
 * and whose bindings live only while the view is attached to a window. The constructor resolves an
 * inflate priority and inflates at once only for Immediate. Otherwise inflation is scheduled on
 * attach through IViewActionScheduler with a cancellation token that detach cancels, or it runs
 * when InflateOnDemand is called. After inflation, the subclass hooks run in a fixed order. Attach
 * and detach create and dispose the binding behavior and the optional keyboard behavior, but only
 * once the layout exists.
 */
using System;
using System.Threading;
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Common.Domain.MemoryProfiling;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Domain.Application;
using Mobile.Infrastructure.Localization;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public abstract class BindableConstraintView<TView, TViewModel> : ConstraintLayout, IBindable<TViewModel>, IMvxBindingContextOwner, ILocalizationResetView, IMvxLayoutInflaterHolder, IInflateOnDemand where TView : BindableConstraintView<TView, TViewModel> where TViewModel : class
    {
        /// <summary>
        /// One logger shared by every instance of every closed generic type.
        /// </summary>
        private static readonly Core.Framework.Extension.Application.Instrumentation.Log.ILogger _logger = LoggerFactory.GetClassLogger("BindableConstraintView");

        private readonly InflatePriority _inflatePriority;
        private IBindingBehavior _bindingBehavior;
        private HideKeyboardIfControlNotFocusedBehavior _hideKeyboardIfControlNotFocusedBehavior;
        /// <summary>
        /// Replaced with a new source on each attach and cancelled and disposed on each detach, so
        /// a pending scheduled inflation dies with the detach.
        /// </summary>
        private CancellationToken _inflateCancellationToken;
        private CancellationTokenSource _inflateCancellationTokenSource;

        private bool _isAttachedToWindow;
        /// <summary>
        /// Guards OnDetachedFromWindow against running its cleanup twice without an attach in
        /// between.
        /// </summary>
        private bool _isDetachedFromWindow;
        /// <summary>
        /// Set once InflateOnDemand has run, so later calls return at once.
        /// </summary>
        private bool _isInflatedOnDemand;

        /// <summary>
        /// Will get called during or before inflation
        /// </summary>
        protected abstract int LayoutId { get; }

        protected BindableConstraintView(Context context) : this(context, null)
        {
        }

        protected BindableConstraintView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            // Registered here and removed in the finalizer, so the monitor sees each instance for
            // its whole lifetime.
            MemoryMonitorService.Add(this);
            _inflateCancellationTokenSource = new CancellationTokenSource();
            _inflateCancellationToken = _inflateCancellationTokenSource.Token;

            // Must run before the Immediate check below. A value from the XML inflatePriority
            // attribute overrides the default from the InflatePriority property.
            _inflatePriority = GetInflatePriority(context, attributeSet);
            Initialize(context, attributeSet);
            SaveEnabled = true;
            // Assigned before the possible immediate Inflate so that hooks called during inflation
            // already have a binding context.
            BindingContext =  new global::Mobile.Droid.miriNex.MvxConfiguration.BindingContext(Context, this);

            if (_inflatePriority == InflatePriority.Immediate)
                Inflate();
        }

        protected bool IsLayoutInflated { get; private set; }

        public virtual InflatePriority InflatePriority => InflatePriority.High;
        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        /// <summary>
        /// Will get set to null automatically after binding so you don't need to set it to null manually (for GC optimization purpose)
        /// </summary>
        [MvxSetToNullAfterBinding]
        public TViewModel DataContext
        {
            // The cast throws if something other than a TViewModel or null was put into the
            // binding context directly.
            get { return (TViewModel)BindingContext.DataContext; }
            set
            {
                // The old value is read before being replaced so the change hook gets both. A
                // value that is not a TViewModel reaches the hook as null.
                var oldValue = BindingContext.DataContext;
                BindingContext.DataContext = value;
                OnDataContextChanged(oldValue as TViewModel, value);
            }
        }

        public IMvxBindingContext BindingContext { get; set; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // The incoming set must be a BindingSetWrapper of exactly these type arguments, or the
            // cast throws InvalidCastException.
            CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
        }

        public virtual bool Prebind(TViewModel viewModel)
        {
            return false;
        }

        public void InflateOnDemand()
        {
            // Has no effect once the layout exists, whether it was inflated immediately, by the
            // scheduler, or by an earlier call here.
            if (_isInflatedOnDemand || IsLayoutInflated)
                return;

            Inflate();
            _isInflatedOnDemand = true;
        }

        public void ResetLocalization()
        {
            Localize();
        }

        public LayoutInflater LayoutInflater { get; set; }

        protected virtual void OnDataContextChanged(TViewModel oldValue, TViewModel newValue)
        {
        }

        private InflatePriority GetInflatePriority(Context context, IAttributeSet attributeSet)
        {
            // Starts from the property default and returns it when there is no attribute set, as
            // with the single-argument constructor.
            var result = InflatePriority;
            if (attributeSet == null)
                return result;
            using (var attributes = context.ObtainUnsortedStyledAttributes(attributeSet, new[] { Resource.Attribute.inflatePriority }))
            {
                // Index 0 matches the single attribute requested; a missing attribute yields the
                // default.
                return (InflatePriority)attributes.GetInteger(0, (int)result);
            }
        }

        private void Inflate()
        {
            // Makes Inflate idempotent, since the constructor, the scheduler and InflateOnDemand
            // may all reach it.
            if (IsLayoutInflated)
                return;

            OnBeforeInflate();
            LayoutInflater = LayoutInflater.From(Context);
            if (LayoutInflater == null)
            {
                _logger.Error("LayoutInflater is null");
                // Returns without setting IsLayoutInflated, so a later attach will try to schedule
                // inflation again.
                return;
            }

            // attachToRoot is true, so the layout's views become children of this control.
            LayoutInflater.Inflate(LayoutId, this, true);
            IsLayoutInflated = true;
            // Hook order after inflation is OnAfterInflate, Localize, ApplyStyles and then
            // OnLayoutReady. Subclasses can rely on views existing in all four, and on text and
            // styles being applied before OnLayoutReady.
            OnAfterInflate();
            Localize();
            ApplyStyles();
            OnLayoutReady();

            // Covers inflation that finishes after the view was already attached, such as a
            // scheduled or on-demand Inflate. Without it, bindings would not be created until the
            // next attach.
            if (_isAttachedToWindow)
                HandleLayoutAttachedToWindow();
        }

        public override void StartAnimation(Android.Views.Animations.Animation animation)
        {
            // Animations requested before inflation are dropped rather than run on an empty
            // container.
            if (IsLayoutInflated)
                base.StartAnimation(animation);
        }

        protected virtual void Initialize(Context context, IAttributeSet attributeSet)
        {
        }

        protected virtual void OnBeforeInflate()
        {
        }

        protected virtual void OnAfterInflate()
        {
        }

        protected virtual void OnLayoutReady()
        {
        }

        protected virtual void OnLayoutAttachedToWindow()
        {
            // Clears the flag so the next detach is handled again.
            _isDetachedFromWindow = false;
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        protected virtual void CreateBindings([NotNull] MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize()
        {
        }

        protected virtual void ApplyStyles()
        {
        }

        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            _isDetachedFromWindow = false;

            // A new source is needed because the previous detach cancelled and disposed the old
            // one.
            _inflateCancellationTokenSource = new CancellationTokenSource();
            _inflateCancellationToken = _inflateCancellationTokenSource.Token;
            // Manual views that are not yet inflated get nothing here and depend on
            // InflateOnDemand, whose Inflate then runs the attach handling itself.
            if (!IsLayoutInflated && InflatePriority != InflatePriority.Manual)
                RootResolver.Instance.Resolve<IViewActionScheduler>()
                    .InvokeOrSchedule(Inflate, _inflatePriority, _inflateCancellationToken);

            else if (IsLayoutInflated)
                HandleLayoutAttachedToWindow();
        }

        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();

            // A new binding behavior is created on each attach and disposed in
            // HandleLayoutDetachedFromWindow, so bindings exist only while the view is attached
            // and inflated.
            _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView)this);
            if (HasHideKeyboardOnTouchIfNotFocusedBehavior)
                _hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
        }

        private void HandleLayoutDetachedFromWindow()
        {
            _bindingBehavior?.Dispose();
            _hideKeyboardIfControlNotFocusedBehavior?.Dispose();

            OnLayoutDetachedFromWindow();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Guards against repeated detach; it is reset on every attach.
            if (_isDetachedFromWindow)
                return;

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;

            // Stops any inflation still waiting in the scheduler from this attach.
            _inflateCancellationTokenSource.CancelAndDispose();

            // When the layout never inflated, no behaviors were created, so there is nothing to
            // tear down.
            if (IsLayoutInflated)
                HandleLayoutDetachedFromWindow();
        }

        ~BindableConstraintView()
        {
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            // Skips cancelling when a cancellation was already requested, as happens after a
            // detach.
            if (disposing && !_inflateCancellationTokenSource.IsCancellationRequested)
                _inflateCancellationTokenSource.CancelAndDispose();

            base.Dispose(disposing);
        }
    }
}
