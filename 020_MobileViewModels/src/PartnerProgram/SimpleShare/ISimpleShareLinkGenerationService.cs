/*
 * Supplies the simple-share link string, which is annotated as never null.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    public interface ISimpleShareLinkGenerationService
    {
        [NotNull]
        string Link { get; }
    }
}
