/*
 * Pairs a display title with a mobile command and owns that command: disposing this view model
 * disposes the wrapped command. This class never raises PropertyChanged, since both properties are
 * fixed at construction.
 */
using Core.Container.Attributes;
using System.ComponentModel;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.PerDependency, typeof(ICommandViewModel))]
    public class CommandViewModel : ICommandViewModel
    {
        public CommandViewModel(string title, IMobileCommand command)
        {
            Title = title;
            Command = command;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get; }
        public IMobileCommand Command { get; }

        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
