namespace Mobile.Domain.Services.Files
{
    /// <summary>
    /// Gives the file another application shared into this one.
    /// </summary>
    public interface ISharedFileAdapter : IFileAdapter
    {
    }
}
