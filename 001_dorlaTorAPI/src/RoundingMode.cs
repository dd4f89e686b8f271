namespace dorlaTor.API
{
    /// <summary>
    /// Direction in which a volume is rounded to the volume step.
    /// </summary>
    public enum RoundingMode
    {
        ToNearest,
        Down,
        Up
    }
}
