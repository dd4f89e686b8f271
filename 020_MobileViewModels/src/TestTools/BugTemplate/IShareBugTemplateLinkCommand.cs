/*
 * Adds no members to IMobileCommand; the distinct type lets this command be injected by itself.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.BugTemplate
{
    public interface IShareBugTemplateLinkCommand : IMobileCommand
    {
    }
}
