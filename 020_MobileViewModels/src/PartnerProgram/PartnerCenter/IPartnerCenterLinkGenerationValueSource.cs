/*
 * Per-dependency value source of a string, with no members of its own.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IPartnerCenterLinkGenerationValueSource : IValueSourcePerDependency<string>
    {
    }
}
