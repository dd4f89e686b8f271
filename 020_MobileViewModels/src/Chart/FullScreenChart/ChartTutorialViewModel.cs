/*
 * Runs the paged chart tutorial. It takes the slide list from the factory, exposes it as a
 * UI-thread collection, and keeps the current slide in a thread-safe field whose callback is
 * UpdateButtonsState. Next advances one slide, or finishes on the last one. Previous steps back,
 * and Skip/Done finishes at once. Finishing reports finished or skipped to analytics depending on
 * whether the last slide was ever reached, marks the tutorial shown, runs the caller's finish
 * action and shows an information popup.
 */
using Common.Domain.Analytic;
using Common.Domain.PopupNotifications;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Threading;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Chart.FullScreenChart {
  [Export(InstanceKind.PerDependency, typeof (IChartTutorialViewModel))]
  public sealed class ChartTutorialViewModel : ViewModel, IChartTutorialViewModel {
    private readonly IAnalyticService _analyticService;
    private readonly IChartTutorialPersistenceService _chartTutorialPersistenceService;
    private readonly Action _finishAction;
    private readonly IMobileThreadSafeField<ITabViewModel> _selectedChartTutorialSlideViewModelField;
    private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
    private readonly IEnumerable<ITabViewModel> _tabViewModels;
    /// <summary>
    /// Sticky flag: once the last slide has been shown it stays true, even if the user pages back
    /// before finishing.
    /// </summary>
    private bool _isLastSlideAchieved;
    private bool _isPreviousButtonVisible;
    private string _nextOrDoneButtonText = string.Empty;
    private bool _skipOrDoneButtonVisible;

    public ChartTutorialViewModel(Action finishAction,
                                  IMobileRelayCommandFactory mobileRelayCommandFactory,
                                  IChartTutorialSlideViewModelListFactory chartTutorialSlideViewModelListFactory,
                                  ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
                                  IAnalyticService analyticService,
                                  IChartTutorialPersistenceService chartTutorialPersistenceService,
                                  IUIThreadCollectionFactory uiThreadCollectionFactory) {
      _finishAction = finishAction;
      _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
      _analyticService = analyticService;
      _chartTutorialPersistenceService = chartTutorialPersistenceService;
      _tabViewModels = chartTutorialSlideViewModelListFactory.Create();
      Items = uiThreadCollectionFactory.Create(_tabViewModels);
      // The selection starts on the first slide, and UpdateButtonsState is handed to the field as
      // its callback.
      _selectedChartTutorialSlideViewModelField = MobileThreadSafeFields.CreateMutable(this, _tabViewModels.First(), UpdateButtonsState);
      // On the last page the command finishes instead of advancing, so Next never moves past the
      // final slide.
      NextOrDoneCommand = mobileRelayCommandFactory.Create(() => {
        if (IsLastPage) {
          FinishTutorial();
          return;
        }
        CurrentSlideIndex++;
      });
      // On the first slide this computes index -1, which the setter ignores.
      PreviousCommand = mobileRelayCommandFactory.Create(() => CurrentSlideIndex--);
      SkipOrDoneCommand = mobileRelayCommandFactory.Create(FinishTutorial);
      // Needed so the buttons match the first slide from the start. Without it the skip button
      // would stay hidden and the caption empty, because the backing fields start as false and an
      // empty string.
      UpdateButtonsState();
    }

    public ITabViewModel SelectedChartTutorialSlideViewModel {
      get {
        return _selectedChartTutorialSlideViewModelField.Get();
      }
      set {
        _selectedChartTutorialSlideViewModelField.Set(value);
      }
    }

    public IUIThreadCollection<ITabViewModel> Items { get; }
    public IMobileCommand NextOrDoneCommand { get; }
    public IMobileCommand PreviousCommand { get; }
    public IMobileCommand SkipOrDoneCommand { get; }

    public bool IsSkipOrDoneButtonVisible {
      get {
        return _skipOrDoneButtonVisible;
      }
      private set {
        _skipOrDoneButtonVisible = value;
        RaisePropertyChanged(nameof(IsSkipOrDoneButtonVisible));
      }
    }

    public bool IsPreviousButtonVisible {
      get {
        return _isPreviousButtonVisible;
      }
      private set {
        _isPreviousButtonVisible = value;
        RaisePropertyChanged(nameof(IsPreviousButtonVisible));
      }
    }

    public string NextOrDoneButtonText {
      get {
        return _nextOrDoneButtonText;
      }
      private set {
        _nextOrDoneButtonText = value;
        RaisePropertyChanged(nameof(NextOrDoneButtonText));
      }
    }

    private void SetIsLastSlideAchieved() {
      // The |= keeps a true value: reaching slide 10, going back to slide 4 and pressing Skip
      // still tracks ChartTutorialFinished.
      _isLastSlideAchieved |= IsLastPage;
    }

    /// <summary>
    /// Reference comparison against the last element of the list this instance was built with.
    /// </summary>
    private bool IsLastPage =>
      ReferenceEquals(SelectedChartTutorialSlideViewModel, _tabViewModels.Last());

    private bool IsFirstPage =>
      ReferenceEquals(SelectedChartTutorialSlideViewModel, _tabViewModels.First());

    private int CurrentSlideIndex {
      get {
        // Position of the selected slide in the list, found through the IndexOf extension.
        return _tabViewModels.IndexOf(SelectedChartTutorialSlideViewModel);
      }
      set {
        // Negative values are dropped without changing the selection.
        if (value < 0 || value > _tabViewModels.Count()) {
          return;
        }
        SelectedChartTutorialSlideViewModel = _tabViewModels.ElementAt(value);
      }
    }

    private void FinishTutorial() {
      // Whether the last slide was ever reached decides which analytics event is tracked.
      if (_isLastSlideAchieved) {
        _analyticService.Track(new ChartTutorialFinished());
      } else {
        _analyticService.Track(new ChartTutorialSkipped(ChartTutorialSkippedMethod.Skipped));
      }
      // The tutorial is marked shown before the finish action runs and before the popup appears.
      _chartTutorialPersistenceService.IsShown = true;
      _finishAction();
      var popupNotification =
        _singleStatePopupNotificationFactory.CreateInformation(LocalizedStrings.MobileStrings.EnjoyYourChartTradingExperience,
                                                               LocalizedStrings.MobileStrings.IfNeededYouCanAlwaysAccessTheTooltipsAgainInChartSettings);
      popupNotification.Show();
    }

    private void UpdateButtonsState() {
      SetIsLastSlideAchieved();
      IsPreviousButtonVisible = !IsFirstPage;
      IsSkipOrDoneButtonVisible = !IsLastPage;
      NextOrDoneButtonText = IsLastPage
                               ? LocalizedStrings.MobileStrings.Done
                               : LocalizedStrings.MobileStrings.Next;
    }

    public void Dispose() {
      NextOrDoneCommand.Dispose();
      PreviousCommand.Dispose();
      SkipOrDoneCommand.Dispose();
      Items.Dispose();
      _selectedChartTutorialSlideViewModelField.Dispose();
    }
  }
}
