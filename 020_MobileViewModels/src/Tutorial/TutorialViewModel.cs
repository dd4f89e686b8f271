/*
 * Decides which tutorial step, if any, shows over the current screen and keeps it in sync. Changes
 * to the state machine, tutorial availability, the current tab or the top view model all call
 * UpdateCurrentStepViewModel. That method hides the tutorial when it is unavailable or the visible
 * screen does not support the current step. It keeps the existing step view model when the step
 * already matches; otherwise it asks the factory for a new one. The two step properties own their
 * view models, dispose the previous one on replacement and refresh the calculated flags the view
 * binds to.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Common.ViewModels.Threading;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
	[Export(InstanceKind.PerDependency, typeof(ITutorialViewModel))]
	public class TutorialViewModel : ViewModel, ITutorialViewModel
	{
		private readonly ICurrentTabViewModelService _currentTabViewModelService;

		private readonly ICalculatedField<bool> _handleEvents;

		private readonly ICalculatedField<bool> _showBalanceLine;

		private readonly ICalculatedField<bool> _showTutorial;

		private readonly ITopViewModelService _topViewModelService;
		private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

		private readonly ITutorialStateMachine _tutorialStateMachine;

		private readonly ITutorialStepViewModelFactory _tutorialStepViewModelFactory;

		private ITutorialStepViewModel _tutorialStepViewModel;

		private IStartStepViewModel _startStepViewModel;

		public TutorialViewModel(ITutorialStepViewModelFactory tutorialStepViewModelFactory, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource, ICurrentTabViewModelService currentTabViewModelService, ITopViewModelService topViewModelService, ITutorialStateMachine tutorialStateMachine)
		{
			_tutorialStepViewModelFactory = tutorialStepViewModelFactory;
			_currentTabViewModelService = currentTabViewModelService;
			_topViewModelService = topViewModelService;
			_tutorialStateMachine = tutorialStateMachine;
			// Dispose removes all four subscriptions; until then the shared services keep this
			// instance reachable.
			_tutorialStateMachine.StateChanged += OnTutorialStateMachineStateChanged;
			_tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
			_tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
			_currentTabViewModelService.Invalidated += UpdateCurrentStepViewModel;
			topViewModelService.ViewModelInstanceChanged += UpdateCurrentStepViewModel;

			_showTutorial = CalculatedFields
				.CreateCalculatedField<bool>(this, nameof(ShowTutorial), () => TutorialStepViewModel != null || StartStepViewModel != null);

			_showBalanceLine = CalculatedFields
				.CreateCalculatedField<bool>(this, nameof(ShowBalanceLine), () => TutorialStepViewModel != null && TutorialStepViewModel.ShowBalanceLine);

			_handleEvents = CalculatedFields
				.CreateCalculatedField<bool>(this, nameof(HandleEvents), () => TutorialStepViewModel != null && TutorialStepViewModel.HandleEvents);

			// This runs last because the property setters refresh the calculated fields, which
			// must already exist.
			UpdateCurrentStepViewModel();
		}

		public ITutorialStepViewModel TutorialStepViewModel
		{
			get => _tutorialStepViewModel;
			private set
			{
				// Assigning the same instance again neither disposes it nor raises notifications.
				if (_tutorialStepViewModel == value)
				{
					return;
				}

				_tutorialStepViewModel?.Dispose();
				_tutorialStepViewModel = value;

				_showTutorial.Refresh();
				_showBalanceLine.Refresh();
				_handleEvents.Refresh();

				RaisePropertyChanged(nameof(TutorialStepViewModel));
			}
		}

		public IStartStepViewModel StartStepViewModel
		{
			get => _startStepViewModel;
			private set
			{
				if (_startStepViewModel == value)
				{
					return;
				}

				_startStepViewModel?.Dispose();
				_startStepViewModel = value;

				_showTutorial.Refresh();

				RaisePropertyChanged(nameof(StartStepViewModel));
			}
		}

		public bool ShowTutorial => _showTutorial.Value;

		public bool ShowBalanceLine => _showBalanceLine.Value;

		public bool HandleEvents => _handleEvents.Value;

		private void OnTutorialStateMachineStateChanged(ITutorialState previousState, ITutorialState newState)
		{
			UpdateCurrentStepViewModel();
		}

		private void OnTutorialAvailabilityValueSourceInvalidated()
		{
			UpdateCurrentStepViewModel();
		}

		private void UpdateCurrentStepViewModel()
		{
			// Clearing both properties disposes any current step view models.
			if (!_tutorialAvailabilityValueSource.Value || !CanShowOnCurrentTab())
			{
				StartStepViewModel = null;
				TutorialStepViewModel = null;
				return;
			}

			// Matching on TutorialStep rather than on the state object keeps the existing view
			// model and its commands alive when an event fires but the step has not changed.
			if (StartStepViewModel != null && StartStepViewModel.State.TutorialStep == _tutorialStateMachine.State.TutorialStep)
			{
				return;
			}

			if (TutorialStepViewModel != null && TutorialStepViewModel.State.TutorialStep == _tutorialStateMachine.State.TutorialStep)
			{
				return;
			}

			// Start states use their own property and empty states show nothing. Every other state
			// goes through the factory's Create.
			switch (_tutorialStateMachine.State)
			{
				case IStartTutorialState startTutorialState:
					StartStepViewModel = _tutorialStepViewModelFactory.CreateStartStepViewModel(startTutorialState);
					TutorialStepViewModel = null;
					break;
				case IEmptyTutorialState _:
					StartStepViewModel = null;
					TutorialStepViewModel = null;
					break;
				default:
					StartStepViewModel = null;
					TutorialStepViewModel = _tutorialStepViewModelFactory.Create(_tutorialStateMachine.State);
					break;
			}
		}

		private bool CanShowOnCurrentTab()
		{
			// A current tab that implements IViewModelWithTutorial decides on its own; the top
			// view model is checked only when the tab does not implement it. Example: if the tab
			// supports only the start step and the machine is on another step, the result is false
			// even when the top view model supports that step.
			if (_currentTabViewModelService.CurrentTabViewModel is IViewModelWithTutorial viewModelWithTutorial)
			{
				return viewModelWithTutorial.SupportedSteps.Contains(_tutorialStateMachine.State.TutorialStep);
			}

			return _topViewModelService.ViewModelInstance is IViewModelWithTutorial viewModelInstanceWithTutorial && viewModelInstanceWithTutorial.SupportedSteps.Contains(_tutorialStateMachine.State.TutorialStep);
		}

		private void DisposeViewModels()
		{
			// The fields are cleared directly, so no property-changed notifications or
			// calculated-field refreshes run during disposal.
			_startStepViewModel?.Dispose();
			_startStepViewModel = null;
			_tutorialStepViewModel?.Dispose();
			_tutorialStepViewModel = null;
		}

		public void Dispose()
		{
			// Unsubscribing first stops events from recreating step view models while they are
			// being disposed.
			_topViewModelService.ViewModelInstanceChanged -= UpdateCurrentStepViewModel;
			_tutorialStateMachine.StateChanged -= OnTutorialStateMachineStateChanged;
			_tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
			_currentTabViewModelService.Invalidated -= UpdateCurrentStepViewModel;

			DisposeViewModels();
		}
	}
}
