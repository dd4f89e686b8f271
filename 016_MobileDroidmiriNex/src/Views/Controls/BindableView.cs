/*
 * Base for MvvmCross-bound Android frame controls whose XML layout (LayoutId) is inflated at one
 * of three times: at once, later through a scheduler, or only on request. The constructor reads
 * the inflate priority and inflates at once for Immediate. Otherwise OnAttachedToWindow hands
 * Inflate to IViewActionScheduler with a token for that attachment, and Manual waits for
 * InflateOnDemand. Inflate runs the subclass hooks in a fixed order. Whichever of inflate and
 * attach happens second creates the binding behavior and the keyboard behavior, and detaching
 * cancels any pending inflate and disposes those behaviors.
 */
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Common.Domain;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Localization;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// TView must be the concrete subclass itself, because HandleLayoutAttachedToWindow casts this
    /// to TView when it creates the binding behavior; any other type argument makes that cast
    /// throw.
    /// </summary>
    public abstract class BindableView<TView, TViewModel> : FrameLayout, 
        IBindable<TViewModel>, 
        IMvxBindingContextOwner, 
        IInflateOnDemand, 
        IMvxLayoutInflaterHolder, ILocalizationResetView,
        IJavaObject
        where TView : BindableView<TView, TViewModel> where TViewModel: class
    {
        /// <summary>
        /// Fixed at construction. Both the Immediate check and the scheduling on attach read this
        /// field, not the InflatePriority property.
        /// </summary>
        private readonly InflatePriority _inflatePriority;
        private IBindingBehavior? _bindingBehavior;

        /// <summary>
        /// True between attach and detach; Inflate reads it to decide whether attach handling must
        /// run after a late inflate.
        /// </summary>
        private bool _isAttachedToWindow;
        /// <summary>
        /// Makes OnDetachedFromWindow a no-op for a second detach callback that has no attach in
        /// between.
        /// </summary>
        private bool _isDetachedFromWindow;
        private bool _isInflatedOnDemand;
        
        private HideKeyboardIfControlNotFocusedBehavior? _hideKeyboardIfControlNotFocusedBehavior;

        private CancellationToken _inflateCancellationToken;
        /// <summary>
        /// Recreated on every attach and cancelled on detach, so each attachment's scheduled
        /// inflate gets its own token.
        /// </summary>
        private CancellationTokenSource _inflateCancellationTokenSource;

        protected BindableView(Context context)
            : this(context, null!)
        {
        }

        /// <summary>
        /// GetInflatePriority reads the virtual InflatePriority property before the subclass
        /// constructor body has run, so overrides must not depend on subclass fields.
        /// </summary>
        protected BindableView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            MemoryMonitorService.Add(this);
            _inflateCancellationTokenSource = new CancellationTokenSource();
            _inflateCancellationToken = _inflateCancellationTokenSource.Token;
            _inflatePriority = GetInflatePriority(context, attributeSet);
            SaveEnabled = true;
            BindingContext =
                new BindingContext(Context, this);
            // Immediate inflates inside the constructor, before attach, so _isAttachedToWindow is
            // still false and attach handling waits for OnAttachedToWindow.
            if (_inflatePriority == InflatePriority.Immediate)
            {
                Inflate();
            }
        }

        protected bool IsLayoutInflated { get; private set; }

        /// <summary>
        /// Class default, used when the XML has no InflatePriority attribute or no attribute set is
        /// passed.
        /// </summary>
        public virtual InflatePriority InflatePriority => InflatePriority.Low;

        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        public LayoutInflater LayoutInflater { get; set; } = null!;
        
        protected abstract int LayoutId { get; }

        [MvxSetToNullAfterBinding]
        public TViewModel DataContext
        {
            // Hard cast: a data context that is not a TViewModel throws here, while null passes
            // through.
            get => (TViewModel) BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxBindingContext BindingContext { get; set; }


        /// <summary>
        /// Accepts only a BindingSetWrapper&lt;TView, TViewModel&gt;; any other IBindingSet throws
        /// InvalidCastException before the subclass bindings run.
        /// </summary>
        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            var mvxBindingDescriptionSet = ((BindingSetWrapper<TView, TViewModel>) bindingSet).BindingSet;
            CreateBindings(mvxBindingDescriptionSet);
        }

        public virtual bool Prebind(TViewModel viewModel)
        {
            return false;
        }

        /// <summary>
        /// Works for any priority and is the only path to inflation for Manual; it does nothing
        /// once the layout exists.
        /// </summary>
        public void InflateOnDemand()
        {
            if (_isInflatedOnDemand || IsLayoutInflated)
            {
                return;
            }
            Inflate();
            _isInflatedOnDemand = true;
        }

        public void ResetLocalization()
        {
            Localize();
        }

        /// <summary>
        /// Reads index 0 of the InflatePriority styleable as the enum's integer value and falls
        /// back to the property default; a null attribute set, as the one-argument constructor
        /// passes, skips the lookup.
        /// </summary>
        private InflatePriority GetInflatePriority(Context context, IAttributeSet? attributeSet)
        {
            var defaultPriority = InflatePriority;
            if (attributeSet == null)
            {
                return defaultPriority;
            }
            using var array = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.InflatePriority);
            return (InflatePriority) array.GetInteger(0, (int) defaultPriority);
        }

        /// <summary>
        /// IsLayoutInflated is set before the hooks, so a hook that calls Inflate or
        /// InflateOnDemand again returns early. The hooks then run in order (OnAfterInflate,
        /// Localize, ApplyStyles, OnLayoutReady), and attach handling follows only when the view is
        /// already attached, for example when a scheduled inflate completes after
        /// OnAttachedToWindow.
        /// </summary>
        private void Inflate()
        {
            if (IsLayoutInflated)
            {
                return;
            }
            OnBeforeInflate();
            LayoutInflater = LayoutInflater.From(Context)!;
            LayoutInflater?.Inflate(LayoutId, this, true);
            IsLayoutInflated = true;
            OnAfterInflate();
            Localize();
            ApplyStyles();
            OnLayoutReady();
            if (_isAttachedToWindow)
            {
                HandleLayoutAttachedToWindow();
            }
        }
        
        public override void StartAnimation(Animation? animation)
        {
            // Animations requested before the layout exists are dropped, not deferred.
            if(!IsLayoutInflated) return;
            base.StartAnimation(animation);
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
            // A fresh source is needed because the previous detach cancelled and disposed the old
            // one.
            _inflateCancellationTokenSource = new CancellationTokenSource();
            _inflateCancellationToken = _inflateCancellationTokenSource.Token;
            // Schedules with the priority read at construction (XML or class default), and the
            // check reads the same value, so a Manual priority from either skips scheduling.
            if (!IsLayoutInflated && _inflatePriority != InflatePriority.Manual)
            {
                RootResolver.Instance.Resolve<IViewActionScheduler>()
                .InvokeOrSchedule(Inflate, _inflatePriority, _inflateCancellationToken);
            }
            else if (IsLayoutInflated)
            {
                // Already inflated (Immediate, or a re-attach), so attach handling runs now; if
                // the layout is not yet inflated, Inflate does it later, and for Manual nothing
                // happens until InflateOnDemand.
                HandleLayoutAttachedToWindow();
            }
        }

        /// <summary>
        /// Runs once per attachment with an inflated layout, from OnAttachedToWindow or from
        /// Inflate, and creates new behaviors each time because detach disposed the previous ones.
        /// </summary>
        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();
            _bindingBehavior =
                RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView) (IBindable<TViewModel>) this);
            if (HasHideKeyboardOnTouchIfNotFocusedBehavior)
            {
                _hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
            }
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
            // A detach already handled for this attachment must not dispose the behaviors a second
            // time.
            if (_isDetachedFromWindow)
            {
                return;
            }
            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;
            // Cancels the token that was passed to the scheduler with any pending Inflate.
            _inflateCancellationTokenSource.CancelAndDispose();
            // Behaviors exist only once the layout is inflated, so only then are they disposed.
            if (IsLayoutInflated)
            {
                HandleLayoutDetachedFromWindow();
            }
        }

        ~BindableView()
        {
            // Pairs with MemoryMonitorService.Add in the constructor.
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            // Skips the cancel when detach has already cancelled and disposed this source.
            if (disposing && !_inflateCancellationTokenSource.IsCancellationRequested)
            {
                _inflateCancellationTokenSource.CancelAndDispose();
            }
            base.Dispose(disposing);
        }
    }
}
