/*
 * Declares the text parts of a target's story: title, summary and details.
 */
namespace Common.Domain.Targets
{
    public interface ITargetStory
    {
        string Title { get; }

        string Summary { get; }

        string Details { get; }

        string DetailsSeparatedByBlankLines { get; }
    }
}
