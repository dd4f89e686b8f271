/*
 * Adds no members to IMobileCommand; callers depend on this exact type to get this command.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryReportCommand : IMobileCommand
    {
    }
}
