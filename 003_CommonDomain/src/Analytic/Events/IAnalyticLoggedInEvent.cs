namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// An event that is reported only while a user is logged in.
    /// </summary>
    public interface IAnalyticLoggedInEvent : IAnalyticEvent
    {
    }
}
