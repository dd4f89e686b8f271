namespace Common.Infrastructure.Application
{
    /// <summary>
    /// The state the application counts as active in: it may stay active for a while after the
    /// application leaves the foreground.
    /// </summary>
    public interface IActiveApplicationState : IApplicationState
    {
    }
}
