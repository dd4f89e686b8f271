namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Marks an indicator instance.
    /// </summary>
    public interface IIndicator
    {
    }
}
