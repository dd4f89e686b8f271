/*
 * Full-screen fragments get their view model from the back stack and set up the hosting activity's
 * chrome. OnCreate builds an ObtainBackStackItemBehavior, which finds this fragment's back-stack
 * item and assigns DataContext. OnActivityCreated and SetupEnvironment push the action bar,
 * orientation and drawer settings to the main activity. Layout creation, and SetupEnvironment,
 * raise ViewShown through a shared event source and this class's event. OnDetach drops the view
 * model, and OnDestroy disposes the behavior.
 */
using System;
using Android.Content.PM;
using Android.OS;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseFullScreenFragment<TViewModel>: BaseFragment<TViewModel>, IBackStackFragment where TViewModel: class, IFullScreenViewModel
	{
		private ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

		protected virtual bool IsToolBarScrollable => false;

		protected virtual bool IsActionBarVisible => true;

		protected virtual bool HasDrawer => false;

		protected virtual ScreenOrientation RequestedScreenOrientation { get; } = ScreenOrientation.Unspecified;

		public void SetupEnvironment()
		{
			TrySetupMainActivity();
			RaiseViewShownEvent();
		}

		public IBackStackItem BackStackItem { get; set; }

		public event Action ActivityCreated;
		public event Action ViewShown;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// The behavior's constructor looks up the back-stack item at once and may set
			// DataContext here, so it must exist before OnDestroy disposes it.
			_obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			using (SystemTrace.Measure(() => $"{GetType()}.OnActivityCreated"))
			{
				Logger.Info($"OnActivityCreated for {GetType().Name}");

				base.OnActivityCreated(savedInstanceState);

				// ActivityCreated is raised only when the host implements IMainActivity, so
				// subscribers never see a host that was left unconfigured.
				if (!TrySetupMainActivity())
					return;

				ActivityCreated.Raise();
			}
		}

		/// <summary>
		/// Subclasses choose the settings by overriding the virtual properties. The result tells
		/// callers whether the host accepted them.
		/// </summary>
		private bool TrySetupMainActivity()
		{
			if (!(Activity is IMainActivity mainActivity))
				return false;

			mainActivity.SetupActionBar(IsToolBarScrollable, IsActionBarVisible);
			mainActivity.RequestScreenOrientation(RequestedScreenOrientation);
			mainActivity.SetupDrawer(HasDrawer);

			return true;
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			RaiseViewShownEvent();
		}

		protected override void OnLayoutResume()
		{
			base.OnLayoutResume();

			TrackAnalytic();
		}

		private void TrackAnalytic()
		{
			// Screens without a view model are not tracked. On resume the current screen id is
			// reported each time the layout resumes.
			if (DataContext != null)
				ScreenAnalyticStaticService.TrackScreen(DataContext.AnalyticScreenId);
		}

		private void RaiseViewShownEvent()
		{
			// The app-wide event source fires before this fragment's own ViewShown subscribers.
			Resolver.Instance.Resolve<IUIThreadViewShownEventSource>().RaiseEvent();
			ViewShown.Raise();
		}

		public override void OnDetach()
		{
			Logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");

			// Clearing the view model on detach keeps a detached fragment from holding it.
			if (DataContext != null)
				DataContext = null;

			base.OnDetach();
		}

		public override void OnDestroy()
		{
			Logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");

			_obtainBackStackItemBehavior.Dispose();

			base.OnDestroy();
		}
	}
}
