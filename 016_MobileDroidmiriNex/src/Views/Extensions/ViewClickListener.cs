/*
 * Runs a command when a view is clicked, but only if the command reports it can execute. The
 * listener subscribes to Click in the constructor and unsubscribes in Dispose. Until then it keeps
 * references to both the view and the command.
 */
using System;
using Android.Views;
using Common.Domain.TestInstrumentation;
using Mobile.ViewModels.Commands;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public class ViewClickListener : MemoryTrackingObject, IDisposable
    {
        private readonly IMobileCommand _command;
        private readonly View _view;

        public ViewClickListener(View view, IMobileCommand command)
        {
            _view = view;
            _command = command;

            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs eventArgs)
        {
            // A click while the command cannot execute is silently ignored.
            if (!_command.CanExecute())
                return;

            _command.Execute();
        }

        public void Dispose()
        {
            _view.Click -= OnClick;
        }
    }
}
