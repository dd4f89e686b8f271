namespace Mobile.Domain.Drawings.Beam
{
    /// <summary>
    /// A beam drawn between its two points.
    /// </summary>
    public interface IMainThreadTrendLine : IMainThreadBeam
    {
    }
}
