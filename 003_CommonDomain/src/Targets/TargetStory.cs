namespace Common.Domain.Targets
{
    /// <summary>
    /// The text of a trading target: title, summary and details, the latter also with blank lines
    /// between paragraphs.
    /// </summary>
    public class TargetStory : ITargetStory
    {
        public TargetStory(string title, string summary, string details, string detailsSeparatedByBlankLines)
        {
            Title = title;
            Summary = summary;
            Details = details;
            DetailsSeparatedByBlankLines = detailsSeparatedByBlankLines;
        }

        public string Title { get; }

        public string Summary { get; }

        public string Details { get; }

        public string DetailsSeparatedByBlankLines { get; }
    }
}
