namespace dorlaTor.API
{
    /// <summary>
    /// How the algo is being run; the mobile client runs algos in real time only.
    /// </summary>
    public enum RunningMode
    {
        RealTime,
        SilentBacktesting,
        VisualBacktesting,
        Optimization
    }
}
