namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Stops the running algorithm; Robot.Stop calls it.
    /// </summary>
    public interface IStopAlgoService
    {
        void Stop();
    }
}
