/*
 * Creates a new CommandViewModel on each call, and keeps no state between calls.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.Single, typeof(ICommandViewModelFactory))]
    public class CommandViewModelFactory : ICommandViewModelFactory
    {
        public ICommandViewModel Create(string title, IMobileCommand command)
        {
            return new CommandViewModel(title, command);
        }
    }
}
