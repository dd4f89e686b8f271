namespace dorlaTor.API
{
    /// <summary>
    /// How an output line is drawn. Stored as an int in line style settings, so Line stays 0 and
    /// Histogram 1.
    /// </summary>
    public enum PlotType
    {
        Line,
        Histogram
    }
}
