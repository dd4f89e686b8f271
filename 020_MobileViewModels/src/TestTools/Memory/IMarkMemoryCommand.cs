/*
 * Adds no members to IMobileCommand; its own type lets this command be resolved separately.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMarkMemoryCommand : IMobileCommand
    {
    }
}
