namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// An event that is reported without a user.
    /// </summary>
    public interface IAnalyticAnonymousEvent : IAnalyticEvent
    {
    }
}
