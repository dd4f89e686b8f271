/*
 * Wraps another ICommand and drops executions that come too soon. After construction, and after
 * each forwarded execution, calls are ignored until the wait time has passed on the local clock.
 * CanExecute and CanExecuteChanged mirror the wrapped command.
 */
using System;
using System.Windows.Input;
using Common.Domain.Extensions;
using Common.Domain.Time;

namespace Mobile.ViewModels.Commands
{
    public class SkipQuickClickCommand : UIThreadCommandBase
    {
        private readonly ICommand _command;
        private readonly ILocalTimeService _localTimeService;
        private readonly TimeSpan _waitTime;
        private DateTime _skipUntilTime;

        public SkipQuickClickCommand(ICommand command, TimeSpan waitTime, ILocalTimeService localTimeService)
        {
            _command = command;
            _waitTime = waitTime;
            _localTimeService = localTimeService;
            // Starting the window here means calls within the first waitTime after creation are
            // ignored too.
            UpdateSkipUntilTime();
            _command.CanExecuteChanged += OnCanExecuteChanged;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        public override void Execute()
        {
            // Example with waitTime 500 ms: an execution at t=0 sets the limit to t=500. Calls at
            // t=300 and t=500 are dropped without moving it, and a call at t=600 runs and moves
            // the limit to t=1100.
            if (_skipUntilTime >= _localTimeService.LocalNow)
            {
               return;
            }

            _command.Execute(null);
            UpdateSkipUntilTime();
        }

        private void UpdateSkipUntilTime()
        {
            _skipUntilTime = _localTimeService.LocalNow.Add(_waitTime);
        }

        public override bool CanExecute()
        {
            return _command.CanExecute(null);
        }

        public override void Dispose()
        {
            _command.CanExecuteChanged -= OnCanExecuteChanged;
            base.Dispose();
        }
    }
}
