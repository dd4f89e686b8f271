/*
 * Pairs a command with the type of button that shows it. Disposing the pair disposes the wrapped
 * command, so whoever disposes the pair also ends the command's life.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Main.ActionButton
{
    public sealed class ActionButtonCommand : IDisposable
    {
        public ActionButtonCommand(IMobileCommand command, ActionButtonType buttonType)
        {
            Command = command;
            ButtonType = buttonType;
        }

        public IMobileCommand Command { get; }

        public ActionButtonType ButtonType { get; }

        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
