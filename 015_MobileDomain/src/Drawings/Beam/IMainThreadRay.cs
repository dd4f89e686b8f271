namespace Mobile.Domain.Drawings.Beam
{
    /// <summary>
    /// A beam that starts at its first point and runs on through the second.
    /// </summary>
    public interface IMainThreadRay : IMainThreadBeam
    {
    }
}
