/*
 * Base view model for one tutorial step. The constructor copies the step's display settings from
 * its tutorial state, snapshots the stored progress value, and creates a one-shot Next command and
 * a private cancellation token. It then starts loading the step's text in the background. Next
 * only advances the state machine when the state supports moving on. Dispose unsubscribes from
 * culture changes and cancels the token, so a pending text load or move sees cancellation.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.ViewModels.Localization;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    public class TutorialStepViewModel : ViewModel, ITutorialStepViewModel
	{
		private readonly ICurrentCultureService _currentCultureService;
		private readonly ITutorialStateMachine _tutorialStateMachine;

		/// <summary>
		/// Protected so subclasses such as the start step run their own awaits under the same
		/// token.
		/// </summary>
		protected readonly IPrivateCancellationToken PrivateCancellationToken;
		
		private bool _isMoveToNextCommandExecuted;
		private string _text;

		public TutorialStepViewModel(
			ITutorialState tutorialState,
			IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
			ITutorialStateMachine tutorialStateMachine,
			ITutorialPersistenceService tutorialPersistenceService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			ICurrentCultureService currentCultureService)
		{
			ThreadAssert.IsMain();
			State = tutorialState;
			_tutorialStateMachine = tutorialStateMachine;
			_currentCultureService = currentCultureService;

			HasButton = tutorialState.HasButton;
			HasProgressBar = tutorialState.HasProgressBar;
			ButtonName = tutorialState.ButtonName;
			HandleEvents = tutorialState.HandleEvents;
			LottieFileName = tutorialState.AnimationFileName;
			ShowBalanceLine = tutorialState.ShowBalanceLine;

			ProgressBarValue = tutorialPersistenceService.ProgressBarValue;
			NextCommand = mobileRelayCommandFactory.Create(MoveToNextCommand, CanMoveToNext);

			PrivateCancellationToken = privateCancellationTokenFactory.Create();
			// Must follow creation of the token, because GetText reads it before its first await.
			GetText(); // no need to await here

			// Removed again in Dispose; while subscribed, the culture service holds a reference to
			// this view model.
			_currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
		}

        public IAsyncMobileRelayCommand NextCommand { get; }

        public virtual IMobileCommand ClickCommand => null;

		public int CurrentCulture { get; set; }

		public ITutorialState State { get; }

		public bool HandleEvents { get; }

		public bool ShowBalanceLine { get; }

		public string LottieFileName { get; }

		public bool HasButton { get; }

		public string ButtonName { get; }
		
		public bool HasProgressBar { get; }

		public int ProgressBarValue { get; }

		public string Text 
		{ 
			get => _text; 
			private set => this.SetProperty(ref _text, value);
		}

		/// <summary>
		/// Only raises a change for CurrentCulture so dependent bindings refresh; Text isn't
		/// reloaded here.
		/// </summary>
		private void OnCurrentCultureChanged() => RaisePropertyChanged(nameof(CurrentCulture));

        private bool CanMoveToNext() => !_isMoveToNextCommandExecuted;

        private async Task MoveToNextCommand()
        {
            // The flag is set before the state check, so Next is disabled even when the state
            // can't move on and nothing else happens.
            _isMoveToNextCommandExecuted = true;
            NextCommand.RaiseCanExecuteChanged();

            if (!(State is ITutorialStateWithMoveToNext))
            {
                return;
            }
            
            await _tutorialStateMachine.MoveToNextStepAsync(PrivateCancellationToken.PublicToken).HandleCancellation();
        }
        
		/// <summary>
		/// async void, so the constructor doesn't wait. Cancellation leaves Text unchanged, while
		/// any other exception escapes the method.
		/// </summary>
		private async void GetText()
		{
			try
			{
				Text = await State.GetText(this.PrivateCancellationToken.PublicToken);
			}
			catch (OperationCanceledException)
			{
			}
		}

		public virtual void Dispose()
		{
			_currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
			PrivateCancellationToken.Cancel();
			NextCommand.Dispose();
		}
	}
}
