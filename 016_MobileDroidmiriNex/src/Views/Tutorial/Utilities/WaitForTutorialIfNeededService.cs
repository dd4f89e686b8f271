using System;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
	/// <summary>
	/// Waits, for a step that runs on a known screen, until the fragment about to be on top shows
	/// that screen's view model and has its view, so the step's views can be looked up. Gives up
	/// after a few seconds or when cancelled; a step without a screen does not wait.
	/// </summary>
	public class WaitForTutorialIfNeededService
	{
		private const int PollIntervalInMilliseconds = 100;
		private const int MaxPollCount = 50;

		private readonly IFragmentManagerAdapter _fragmentManagerAdapter;
		private readonly ITutorialStateParametersProvider _tutorialStateParametersProvider;
		private readonly IDelayService _delayService;

		public WaitForTutorialIfNeededService(IFragmentManagerAdapter fragmentManagerAdapter,
			ITutorialStateParametersProvider tutorialStateParametersProvider,
			IDelayService delayService)
		{
			_fragmentManagerAdapter = fragmentManagerAdapter;
			_tutorialStateParametersProvider = tutorialStateParametersProvider;
			_delayService = delayService;
		}

		public async Task WaitIfNeeded(TutorialStep step, IPublicCancellationToken cancellationToken)
		{
			var viewModelType = _tutorialStateParametersProvider.Get(step)?.Current.TopViewModelType;
			if (viewModelType == null || _fragmentManagerAdapter == null)
				return;

			for (var i = 0; i < MaxPollCount && !cancellationToken.IsCanceled && !IsShown(viewModelType); i++)
				await _delayService.Delay(PollIntervalInMilliseconds);
		}

		private bool IsShown(Type viewModelType)
		{
			var top = _fragmentManagerAdapter.ProspectiveTop;
			return top is IFragmentWithDataContext fragmentWithDataContext
				&& viewModelType.IsInstanceOfType(fragmentWithDataContext.DataContext)
				&& (top as Fragment)?.View != null;
		}
	}
}
