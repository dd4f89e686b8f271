/*
 * Hosts a view-model-bound layout inside a FrameLayout and lets each fragment defer inflating that
 * layout according to its InflatePriority. With Immediate priority the layout is inflated in
 * OnCreateView; otherwise a ViewStub stands in, and OnViewStateRestored hands TryInflateViewStub
 * to the IViewActionScheduler together with a per-view cancellation token. Once the layout exists,
 * bindings are created through IBindingBehaviorFactory, Localize runs and the fragment becomes the
 * touch listener of its root. DestroyView undoes this once per view, whether called from
 * OnDestroyView or OnFragmentRemove, and cancels any pending inflation.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;
using Common.Domain.MemoryProfiling;
using Common.Domain.Performance;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Localization;
using Mobile.ViewModels;
using Mobile.ViewModels.Services.Performance;

using IMvxLayoutInflaterHolder = MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseFragment<TViewModel> : Fragment,
		View.IOnTouchListener, IInflatePriorityProvider, IMvxLayoutInflaterHolder,
		IFragmentWithDataContext, IBindable<TViewModel>, IMvxBindingContextOwner,
		IFragmentRemoveListener,
		ILocalizationResetView
		where TViewModel : class, INotifyPropertyChanged
	{
		/// <summary>
		/// Key for the saved InflatePriority; using the runtime type's full name gives each
		/// subclass its own entry in the bundle.
		/// </summary>
		private readonly string _bundleKey;
		private IBindingBehavior _bindingBehavior;
		/// <summary>
		/// Created anew for each view in OnCreateView and cancelled in DestroyView, so an inflation
		/// scheduled for one view is cancelled when that view is torn down.
		/// </summary>
		private PrivateCancellationToken _inflateCancellationTokenSource;
		/// <summary>
		/// Set by OnFragmentRemove; once true, neither OnViewStateRestored nor TryInflateViewStub
		/// inflates or binds again.
		/// </summary>
		private bool _isFragmentRemoved;

		protected readonly ILogger Logger;

		private View _rootView;

		private ViewStub _viewStub;

		/// <summary>
		/// Keeps DestroyView from running twice for the same view; OnCreateView resets it for the
		/// next view.
		/// </summary>
		protected bool IsViewDestroyed;

		protected BaseFragment()
		{
			_bundleKey = GetType().FullName;
			MemoryMonitorService.Add (this);

			Logger = LoggerFactory.GetClassLogger (GetType ().Name);
			BindingContext = new global::Mobile.Droid.miriNex.MvxConfiguration.BindingContext (Activity, this);
		}

		protected virtual int LayoutId =>
			Resource.Layout.BaseFragment;

		private bool IsViewDisposedOrRemoving =>
			View == null || IsRemoving;

		protected bool IsLayoutInflated
		{
			get;
			private set;
		}

		/// <summary>
		/// Casts to the wrapper type built for this fragment; any other IBindingSet implementation
		/// throws InvalidCastException here.
		/// </summary>
		void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet) =>
			CreateBindings (View, ((BindingSetWrapper<BaseFragment<TViewModel>, TViewModel>)bindingSet).BindingSet);

		public TViewModel DataContext
		{
			get
			{
				// DataContext is read and written only on the UI thread, as both accessors assert.
				ThreadAssert.IsUI ();
				return (TViewModel)((IMvxDataConsumer)BindingContext).DataContext;
			}
			set
			{
				ThreadAssert.IsUI ();
				((IMvxDataConsumer)BindingContext).DataContext = value;
			}
		}

		public IMvxBindingContext BindingContext
		{
			get;
			set;
		}

		public virtual bool Prebind(TViewModel viewModel) =>
			false;

		/// <summary>
		/// Tears the view down at once, ahead of OnDestroyView, and marks the fragment so later
		/// lifecycle callbacks won't inflate it again.
		/// </summary>
		public void OnFragmentRemove()
		{
			Logger.Info ("OnFragmentRemove");
			_isFragmentRemoved = true;
			DestroyView ();
		}

		object IFragmentWithDataContext.DataContext => DataContext;

		public virtual InflatePriority InflatePriority { get; set; }

		public void ResetLocalization()
		{
			if (View != null)
			{
				Localize (View);
			}
		}

		/// <summary>
		/// Returning true consumes every touch that reaches the root, so touches don't pass through
		/// to views behind the fragment.
		/// </summary>
		public bool OnTouch(View view, MotionEvent e) =>
			true;

		public override void OnCreate(Bundle savedInstanceState)
		{
			using (SystemTrace.Measure (() => $"{GetType ().Name}.OnCreate"))
			{
				Logger.Info($"OnCreate((Bundle {savedInstanceState.ToStringOrNullValue()}))");
				// The priority is restored here, before OnCreateView, where CreateView reads it to
				// choose between immediate inflation and a stub.
				RestoreInflatePriority (savedInstanceState);
				RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded (savedInstanceState);
				base.OnCreate (savedInstanceState.NullifyIfEmpty ());
			}
		}

		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			using (SystemTrace.Measure (() => $"{GetType ().Name}.OnViewStateRestored"))
			{
				base.OnViewStateRestored (savedInstanceState);

				if (_isFragmentRemoved)
				{
					Logger.Info ("OnViewStateRestored rejected because fragment has already been removed");
					return;
				}

				// An immediately inflated layout gets its OnLayoutCreated call and bindings here,
				// because CreateView only inflates it; deferred layouts get both inside
				// TryInflateViewStub.
				if (IsLayoutInflated)
				{
					OnLayoutCreated ();
					BindAndLocalize ();
				}
				else
				{
					Resolver.Instance.Resolve<IViewActionScheduler> ().InvokeOrSchedule (TryInflateViewStub,
						InflatePriority, _inflateCancellationTokenSource?.PublicToken ?? PublicCancellationToken.None);
				}
			}
		}

		protected virtual void OnLayoutCreated()
		{
		}

		private void RestoreInflatePriority(Bundle savedInstanceState)
		{
			if (savedInstanceState == null)
			{
				return;
			}

			InflatePriority = savedInstanceState.GetValueOrDefault<InflatePriority>(_bundleKey);
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			if (outState != null)
			{
				outState.Put (_bundleKey, InflatePriority);
			}

			// Logs the length of the bundle's string form, not its byte size; a null bundle
			// formats as an empty value.
			Logger.Info (string.Format ("Bundle length: {0}", outState?.ToString().Length));
		}

		/// <summary>
		/// Sealed: subclasses customize through CreateView and LayoutId, while this method always
		/// resets IsViewDestroyed and the token source first.
		/// </summary>
		public sealed override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			using (SystemTrace.Measure (() => $"{GetType ().Name}.OnCreateView"))
			{
				IsViewDestroyed = false;
				_inflateCancellationTokenSource = new PrivateCancellationToken ();
				base.OnCreateView (inflater, container, savedInstanceState);
				_rootView = CreateView (inflater);

				return _rootView;
			}
		}

		private void TryInflateViewStub()
		{
			// Does nothing when the view is gone or being removed, is already inflated, or the
			// fragment was removed, so a late scheduled call has no effect.
			if (IsViewDisposedOrRemoving || IsLayoutInflated || _isFragmentRemoved)
			{
				return;
			}

			Logger.Info ("Inflate invoked for " + GetType().Name);

			using (TimeLog.Start (this, nameof (TryInflateViewStub)))
			{

				_viewStub?.Inflate ();
				IsLayoutInflated = true;
				OnLayoutCreated ();
				BindAndLocalize ();

				// OnResume skips OnLayoutResume while the stub is in place, so a layout inflated
				// after resume gets the call here instead.
				if (IsResumed)
				{
					OnLayoutResume ();
				}
			}
		}

		public override void OnDestroyView()
		{
			Logger.Info ("OnDestroyView");
			DestroyView ();
			base.OnDestroyView ();
		}

		private void DestroyView()
		{
			if (IsViewDestroyed)
			{
				return;
			}

			IsViewDestroyed = true;

			using (TimeLog.Start (this, nameof (DestroyView)))
			using (SystemTrace.Measure (() => $"OnDestroyView {GetType().Name}"))
			{
				// Bindings are disposed before OnLayoutDestroy runs, then the stub and the
				// inflated flag are cleared and pending inflation is cancelled; only after that is
				// the root emptied and disposed.
				_bindingBehavior?.Dispose ();
				if (IsLayoutInflated)
				{
					OnLayoutDestroy ();
				}
				_viewStub = null;
				IsLayoutInflated = false;
				_inflateCancellationTokenSource?.Cancel ();
			}

			if (_rootView is ViewGroup rootViewGroup)
			{
				rootViewGroup.RemoveAllViews ();
			}

			_rootView?.Dispose ();
			_rootView = null;
		}

		protected virtual View CreateView(Android.Views.LayoutInflater inflater)
		{
			using (SystemTrace.Measure (() => $"{GetType().Name}.CreateView"))
			{
				// The FrameLayout becomes the fragment's View, so FindViewById and Localize search
				// beneath it.
				var frameLayout = new FrameLayout (Context);
				frameLayout.SetBackgroundColor (Resource.Color.fragment_background.ColorFromResourceId ());
				View view;

				if (InflatePriority == InflatePriority.Immediate)
				{
					// Inflated with attachToRoot false and added below, the same way the stub is
					// added on the deferred path.
					view = InflateOriginalLayout (frameLayout, inflater);
					IsLayoutInflated = true;
				}
				else
				{
					_viewStub = CreateViewStub ();
					view = _viewStub;
				}

				frameLayout.AddView (view);
				return frameLayout;
			}
		}

		private View InflateOriginalLayout(ViewGroup frameLayout, LayoutInflater inflater) =>
			inflater.Inflate (LayoutId, frameLayout, false);

		/// <summary>
		/// An InflatedId of -1 equals View.NoId, so the inflated layout keeps its own root id.
		/// </summary>
		private ViewStub CreateViewStub() =>
			new ViewStub (Context, LayoutId) { InflatedId = -1 };

		protected T FindViewById<T>(int id) where T : View =>
			View.FindViewById<T> (id);

		/// <summary>
		/// Removes the touch listener set in BindAndLocalize; an override that skips base leaves it
		/// attached.
		/// </summary>
		protected virtual void OnLayoutDestroy()
		{
			View.SetOnTouchListener (null);
		}

		private void BindAndLocalize()
		{
			using (SystemTrace.Measure (() => $"OnLayoutCreated {GetType().Name}"))
			{
				// A new binding behavior is created for each inflation and disposed again in
				// DestroyView.
				var bindingBehaviorFactory = RootResolver.Instance.Resolve<IBindingBehaviorFactory>();
				_bindingBehavior = bindingBehaviorFactory.Create<BaseFragment<TViewModel>, TViewModel> (this);
				Localize (View);
				View.SetOnTouchListener (this);
			}
		}

		protected virtual void OnLayoutResume()
		{
		}

		public override void OnResume()
		{
			using (SystemTrace.Measure (() => $"{GetType().Name}.OnResume"))
			{
				base.OnResume ();
				View.HideKeyboard ();
				if (IsLayoutInflated)
				{
					OnLayoutResume ();
				}
			}
		}

		protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
		{
		}

		protected virtual void Localize(View view)
		{
		}

		~BaseFragment()
		{
			MemoryMonitorService.Remove ();
		}

		Android.Views.LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;
	}
}
