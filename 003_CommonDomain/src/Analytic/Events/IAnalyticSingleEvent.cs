namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// An event that is reported at most once.
    /// </summary>
    public interface IAnalyticSingleEvent : IAnalyticEvent
    {
    }
}
