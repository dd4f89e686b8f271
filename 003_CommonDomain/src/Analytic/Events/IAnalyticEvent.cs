namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// An event reported to the analytics services.
    /// </summary>
    public interface IAnalyticEvent
    {
    }
}
