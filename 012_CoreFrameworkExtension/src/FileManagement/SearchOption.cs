/*
 * Whether a file search covers only the top directory or all subdirectories.
 */
namespace Core.Framework.Extension.FileManagement
{
	public enum SearchOption
	{
		TopDirectoryOnly,
		AllDirectories
	}
}
