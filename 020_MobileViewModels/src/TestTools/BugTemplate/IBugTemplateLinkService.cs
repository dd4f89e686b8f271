/*
 * Produces a bug template link as a string.
 */
namespace Mobile.ViewModels.TestTools.BugTemplate
{
    public interface IBugTemplateLinkService
    {
        string CreateBugTemplateLink();
    }
}
