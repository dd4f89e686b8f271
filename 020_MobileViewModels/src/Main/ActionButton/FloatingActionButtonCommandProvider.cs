/*
 * Decides which action-button command is shown. The owner is the current tab's view model if it
 * implements IActionButtonOwner, otherwise the top non-dialog view model. The owner's command is
 * exposed unless a tutorial is available, in which case the command is null. It is recomputed when
 * the top view model, current tab or tutorial availability changes, and when the observed owner
 * reports a change to its command. The property raises CommandChanged only when the reference
 * differs.
 */
using System;
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Main.ActionButton
{
    [Export(InstanceKind.Single, typeof(IFloatingActionButtonCommandProvider))]
    public class FloatingActionButtonCommandProvider : IFloatingActionButtonCommandProvider, IDisposable
    {
        private readonly ICurrentTabViewModelService _currentTabViewModelService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private ActionButtonCommand _actionButtonCommand;
        private INotifyPropertyChanged _observedOwner;

        public FloatingActionButtonCommandProvider(
            ITopViewModelService topViewModelService,
            ICurrentTabViewModelService currentTabViewModelService,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _topViewModelService = topViewModelService;
            _currentTabViewModelService = currentTabViewModelService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;

            _topViewModelService.ViewModelInstanceExceptDialogsChanged += UpdateCommand;
            _currentTabViewModelService.Invalidated += UpdateCommand;
            _tutorialAvailabilityValueSource.Invalidated += UpdateCommand;

            // Computes the first value so that subscribers created later read a current command
            // without waiting for an event.
            UpdateCommand();
        }

        public ActionButtonCommand ActionButtonCommand
        {
            get => _actionButtonCommand;
            private set
            {
                if (_actionButtonCommand == value)
                {
                    return;
                }

                _actionButtonCommand = value;
                CommandChanged.Raise();
            }
        }

        public event Action CommandChanged;

        private IActionButtonOwner GetActionButtonOwner()
        {
            // The current tab takes precedence, so the top view model is used only when the tab is
            // not an owner.
            return _currentTabViewModelService.CurrentTabViewModel as IActionButtonOwner ??
                   _topViewModelService.ViewModelInstanceExceptDialogs as IActionButtonOwner;
        }

        private void UpdateCommand()
        {
            var owner = GetActionButtonOwner();
            // The owner is observed before its command is read, so later changes to that owner's
            // command trigger a recompute. An owner that does not implement INotifyPropertyChanged
            // detaches the previous one.
            ObserveOwner(owner as INotifyPropertyChanged);

            // While the tutorial is available, the button is suppressed even if an owner offers a
            // command.
            ActionButtonCommand = !_tutorialAvailabilityValueSource.Value &&
                                  owner != null
                ? owner.ActionButtonCommand
                : null;
        }

        private void ObserveOwner(INotifyPropertyChanged owner)
        {
            // Re-observing the same owner is skipped, so repeated updates do not attach duplicate
            // handlers.
            if (ReferenceEquals(_observedOwner, owner))
            {
                return;
            }

            if (_observedOwner != null)
            {
                _observedOwner.PropertyChanged -= OnOwnerPropertyChanged;
            }

            _observedOwner = owner;

            if (_observedOwner != null)
            {
                _observedOwner.PropertyChanged += OnOwnerPropertyChanged;
            }
        }

        // Property changes are raised on the UI thread; the command is recomputed on the main
        // thread, where the tutorial availability is read.
        private void OnOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name means every property changed, so that case also
            // triggers a recompute.
            if (string.IsNullOrEmpty(e.PropertyName) ||
                e.PropertyName == nameof(IActionButtonOwner.ActionButtonCommand))
            {
                _mainThreadDispatcher.ExecuteAsync(UpdateCommand, DispatcherPriority.Middle, PublicCancellationToken.None);
            }
        }

        public void Dispose()
        {
            // Passing null detaches the last observed owner before the service events are
            // unsubscribed.
            ObserveOwner(null);
            _tutorialAvailabilityValueSource.Invalidated -= UpdateCommand;
            _topViewModelService.ViewModelInstanceExceptDialogsChanged -= UpdateCommand;
            _currentTabViewModelService.Invalidated -= UpdateCommand;
        }
    }
}
