using Common.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    /// <summary>
    /// Active from the first activity creation on; stays inactive while the process runs without UI.
    /// </summary>
    public interface IAliveApplicationState : IApplicationState
    {
    }
}
