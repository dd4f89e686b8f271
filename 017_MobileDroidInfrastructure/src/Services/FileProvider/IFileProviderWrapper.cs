namespace Mobile.Droid.Infrastructure.Services.FileProvider
{
    /// <summary>
    /// Turns a path of an app file into a content uri other apps may read.
    /// </summary>
    public interface IFileProviderWrapper
    {
        string GetUriForFile(string filePath);
    }
}
