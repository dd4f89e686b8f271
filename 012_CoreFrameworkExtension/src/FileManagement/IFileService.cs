/*
 * File-system contract for saving, reading, copying, moving and deleting files and directories. It
 * also covers path helpers, GZip streams, sizes and modification dates.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Core.Framework.Extension.FileManagement
{
	public interface IFileService
	{
		/// <summary>
		/// The encoding may be left out, in which case null is passed on.
		/// </summary>
		void Save(string fullName, string content, Encoding encoding = null);
		void Save(string fullName, byte[] content);
		void Save(string fullFileName, Stream stream);

		void AppendText(string fullName, string content);

		long GetLength(string filePath);

		void DeleteFile(string fullName);

		void DeleteDirectory(string fullName);

		void MoveDirectory(string originalFullName, string newFullName);
		void CopyDirectory(string originalFullName, string newFullName);

		void RenameFile(string originalFullName, string newFullName);

		void CopyFile(string originalFullName, string newFullName, bool overwrite);
		void CopyFile(string originalFullName, string newFullName);

		/// <summary>
		/// searchPatterns is params, so callers may pass several patterns or none at all.
		/// </summary>
		string[] GetFilePaths(string directoryPath, params string[] searchPatterns);
		/// <summary>
		/// SearchOption here is this project's own FileManagement enum, not System.IO.SearchOption:
		/// the namespace's own type takes precedence over the file-level using directive.
		/// </summary>
		string[] GetFilePaths(string directoryPath, SearchOption searchOption, params string[] searchPatterns);

		string[] GetDirectories(string directoryPath);
		bool DirectoryExists(string directoryPath);
		void EnsureDirectoryExists(string directoryFullName);

		global::System.DateTime GetDateModified(string fullName);

		Stream Create(string fileName);

		string CreateUniqueFileName(string newPath);

		void TryDeleteDirectory(string directoryFullName);
		void TryCleanDirectory(string directoryFullName);

		void TryDeleteFile(string fullName);

		bool FileExists(string fullFilePath);

		Task WriteAllBytesAsync(string fullFileName, byte[] bytes);

		byte[] ReadAllBytes(string fullFileName);
		Task<byte[]> ReadAllBytesAsync(string path);
		Stream OpenRead(string fullFileName);

		/// <summary>
		/// Stream counterparts of Create and OpenRead for GZip files.
		/// </summary>
		Stream CreateGZip(string fileName);
		Stream OpenReadGZip(string fullFileName);

		bool IsFileHidden(string fullPath);

		string ReadAllText(string fullPath);
		IEnumerable<string> ReadLines(string fullPath);

		bool IsDirectoryEmpty(string directoryFullName);

		string[] GetDistinctPathsWithoutExtensions(string directoryPath, params string[] allExtensions);

		void SetDateModified(string fullName, global::System.DateTime dateTime);

		string GetRelativePathIfPossible(string absolutePath, string basePath);

		string Combine(params string[] paths);

		string GetFileName(string path);

		string EncodeFileName(string fileName);

		global::System.DateTime GetDirectoryDateModified(string directoryPath);

		long GetDirectorySize(string location);
	}
}
