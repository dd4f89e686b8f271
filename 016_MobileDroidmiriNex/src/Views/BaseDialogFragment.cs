/*
 * Base class for centered dialog fragments whose view model lives in an MvvmCross binding context.
 * OnCreate filters the saved bundle and sets up the back-stack behavior, OnCreateView inflates
 * LayoutId, and OnViewStateRestored runs OnLayoutCreated to apply cancelability and styles, create
 * bindings, localize and hook touches. OnResume tracks the screen. OnDestroyView and OnDestroy
 * release the binding and back-stack behaviors, and OnDetach clears the view model. A cancellation
 * allowed by IsTouchOutsideCancelable raises TouchedOutside for listeners outside the class.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Application;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels.Services.Performance;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels;
using Common.Domain.MemoryProfiling;
using Mobile.ViewModels.Analytic;
using Mobile.Droid.ViewModels.Navigation;
using Android.Runtime;
using Mobile.Droid.miriNex.MvxConfiguration;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseDialogFragment<TViewModel> : DialogFragment, View.IOnTouchListener, IMvxLayoutInflaterHolder, IFragmentWithDataContext,
		IBindable<TViewModel>, IBackStackFragment, IDialogFragment
		where TViewModel : class, IDialogViewModel
	{
		private readonly ILogger _logger;
		private IBindingBehavior _bindingBehavior;
		private ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

		protected abstract int LayoutId { get; }

		protected BaseDialogFragment()
		{
			MemoryMonitorService.Add(this);

			_logger = LoggerFactory.GetClassLogger(GetType().Name);

			// Activity is read before the fragment is attached, so it is whatever a fragment
			// reports before attach.
			BindingContext = new BindingContext(Activity, this);
		}

		/// <summary>
		/// Sealed and reassigned in OnLayoutCreated from IsTouchOutsideCancelable, so direct
		/// assignments do not last past view creation.
		/// </summary>
		[Obsolete("Please use IsTouchOutsideCancelable instead")]
		public sealed override bool Cancelable
		{
			get => base.Cancelable;
			set => base.Cancelable = value;
		}

		/// <summary>
		/// False unless a subclass overrides it. It controls both cancelability and whether
		/// TouchedOutside is raised.
		/// </summary>
		protected virtual bool IsTouchOutsideCancelable { get; }
		public IBackStackItem BackStackItem { get; set; }

		public void SetupEnvironment()
		{
		}

		/// <summary>
		/// The cast expects the wrapper made for this class. Any other IBindingSet throws.
		/// </summary>
		void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet) => CreateBindings(View, ((BindingSetWrapper<BaseDialogFragment<TViewModel>, TViewModel>)bindingSet).BindingSet);

		public TViewModel DataContext
		{
			get
			{
				ThreadAssert.IsUI();

				// Uses as, so a data context of the wrong type reads as null instead of throwing.
				return ((IMvxDataConsumer)BindingContext).DataContext as TViewModel;
			}
			set
			{
				ThreadAssert.IsUI();

				((IMvxDataConsumer)BindingContext).DataContext = value;
			}
		}

		public IMvxBindingContext BindingContext { get; set; }

		public virtual bool Prebind(TViewModel viewModel)
		{
			return false;
		}

		object IFragmentWithDataContext.DataContext => DataContext;

		LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;

		/// <summary>
		/// Returning true consumes touches that reach the root view, so they are not passed
		/// further.
		/// </summary>
		public bool OnTouch(
			View view, 
			MotionEvent e)
		{
			return true;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreate"))
			{
				_logger.Info($"OnCreate(({nameof(Bundle)} {savedInstanceState.ToStringOrNullValue()}))");
				// The saved bundle passes through the clear-if-needed service before
				// NullifyIfEmpty hands it to the base class.
				RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded(savedInstanceState);
				base.OnCreate(savedInstanceState.NullifyIfEmpty());
			}
			// Created after base.OnCreate and disposed in OnDestroy.
			_obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
		}

		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnViewStateRestored"))
			{
				base.OnViewStateRestored(savedInstanceState);
				// OnLayoutCreated runs here, after view state is restored, once per created view.
				OnLayoutCreated();
			}
		}

		public override void OnSaveInstanceState(
			Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// Logs the length of the bundle's string form. The value is empty when outState is
			// null.
			_logger.Info($"Bundle length: {outState?.ToString().Length}");
		}

		public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreateView"))
			{
				return CreateView(inflater, container);
			}
		}

		public override void OnDetach()
		{
			_logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");

			// Assigning null releases the view model. The getter and setter both assert the UI
			// thread.
			if (DataContext != null)
			{
				DataContext = null;
			}

			base.OnDetach();
		}

		public override void OnDestroyView()
		{
			using (TimeLog.Start(this, nameof(OnDestroyView)))
			using (SystemTrace.Measure(() => "OnDestroyView " + GetType().Name))
			{
				// Disposed first, while View is still present, since OnLayoutDestroy uses View.
				_bindingBehavior?.Dispose();
				OnLayoutDestroy();
				base.OnDestroyView();
			}
		}

		protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.CreateView"))
			{
				var view = inflater.Inflate(LayoutId, container, false);
				// The dialog already exists at this point, because DialogFragment builds it before
				// the view.
				Dialog.SetCanceledOnTouchOutside(true);
				return view;
			}
		}

		/// <summary>
		/// Throws while no view exists. It returns null when the id is not found.
		/// </summary>
		protected T FindViewById<T>(int id) where T : View
		{
			if (View == null)
			{
				throw new InvalidOperationException("View doesn't exist");
			}
			return View.FindViewById<T>(id);
		}

		protected virtual void OnLayoutDestroy()
		{
			View.SetOnTouchListener(null);
		}

		protected virtual void OnLayoutCreated()
		{
			using (SystemTrace.Measure(() => $"OnLayoutCreated {GetType().Name}"))
			{
				// Cancelability is applied before ApplyStyles and binding, so subclass styling
				// sees the final value.
				Cancelable = IsTouchOutsideCancelable;
				ApplyStyles();
				// A new binding behavior is made for each view, replacing the reference from any
				// earlier view.
				_bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseDialogFragment<TViewModel>, TViewModel>(this);

				Localize(View);
				View.SetOnTouchListener(this);
			}
		}

		protected virtual void ApplyStyles()
		{
		}

		private void OnLayoutResume()
		{
			TrackAnalytic();
		}

		private void TrackAnalytic()
		{
			// Tracking needs the view model's screen id, so it is skipped until one is bound.
			if (DataContext != null)
			{
				ScreenAnalyticStaticService.TrackScreen(DataContext.AnalyticScreenId);
			}
		}

		public override void OnResume()
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnResume"))
			{
				base.OnResume();
				// Each resume hides the soft keyboard.
				View.HideKeyboard();
				OnLayoutResume();
			}
		}

		public sealed override void OnCancel(IDialogInterface dialog)
		{
			base.OnCancel(dialog);

			// OnCancel also fires for the back button, so TouchedOutside is raised for any
			// cancellation while this is true.
			if (IsTouchOutsideCancelable)
			{
				OnTouchOutsideClick();
			}
		}

		/// <summary>
		/// Private, unlike the bottom-sheet variant. Subclasses and callers subscribe to
		/// TouchedOutside instead of overriding.
		/// </summary>
		private void OnTouchOutsideClick()
		{
			TouchedOutside.Raise();
		}

		protected virtual void CreateBindings(
			View view, 
			MvxFluentBindingDescriptionSet<BaseDialogFragment<TViewModel>, TViewModel> bindingSet)
		{
		}

		protected virtual void Localize(View view)
		{
		}

		/// <summary>
		/// Pairs with MemoryMonitorService.Add in the constructor.
		/// </summary>
		~BaseDialogFragment()
		{
			MemoryMonitorService.Remove();
		}

		public override void OnDestroy()
		{
			_logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");

			// Null-conditional in case OnCreate never ran.
			_obtainBackStackItemBehavior?.Dispose();
			base.OnDestroy();
		}

		public event EventHandler TouchedOutside;
	}
}
