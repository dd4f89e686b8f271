namespace Mobile.Infrastructure.FileManagement
{
	/// <summary>
	/// provide access to the directory where the application will store its persistance data.
	/// For android it will be the internal-private app's directory(data/data/bu.zu.xixi).
	/// For ios it will be Library folder which is not iTunes backed up and will not be deleted.
	/// </summary>
	public interface IAppDataDirectoryProvider
    {
	    /// <summary>
	    /// absolute path of the directory. Value will never be null, emptystring or whitespace.
	    /// </summary>
		string AppDataDirectory { get; }
    }
}
