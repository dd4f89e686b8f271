/*
 * Puts file and directory work behind IFileService, so callers handle paths through one injected
 * instance. Most members call File, Directory, Path or FileInfo directly. The byte-reading and
 * async byte-writing members are passed on to the IReadWriteFileService given to the constructor.
 * Directory listing runs through GetFilePaths, which leaves out hidden files and returns an empty
 * array on a missing directory or any error. GetDistinctPathsWithoutExtensions and
 * GetDirectorySize build on it. Members whose names start with Try swallow every exception through
 * SafeExecute, while most other members let System.IO exceptions reach the caller.
 */
namespace Core.Framework.Extension.FileManagement
{
    using global::System;
    using global::System.IO;
    using global::System.IO.Compression;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using Extensions;

    public class FileService : IFileService
    {
        /// <summary>
        /// Used only by ReadAllBytes, ReadAllBytesAsync and WriteAllBytesAsync.
        /// </summary>
        private readonly IReadWriteFileService _readWriteFileService;

        public FileService(IReadWriteFileService readWriteFileService)
        {
            _readWriteFileService = readWriteFileService;
        }

        public void Save(string fullName, string content, global::System.Text.Encoding encoding = null)
        {
            // A null encoding falls back to Encoding.Default. Any existing file is overwritten.
            File.WriteAllText(fullName, content, encoding ?? global::System.Text.Encoding.Default);
        }

        public long GetLength(string filePath)
        {
            // FileInfo.Length throws FileNotFoundException when the path does not exist.
            return new FileInfo(filePath).Length;
        }

        public void Save(string fullFileName, Stream stream)
        {
            // FileMode.Create truncates an existing file, so the result holds only the stream's
            // bytes.
            using (var fileStream = new FileStream(fullFileName, FileMode.Create))
            {
                // Rewinding first writes the whole stream whatever its current position. A stream
                // that cannot seek throws here.
                stream.Seek(0, SeekOrigin.Begin);
                stream.CopyTo(fileStream);
                fileStream.Close();
            }
        }

        public void AppendText(string fullName, string content)
        {
            // File.AppendText creates the file when it is missing and adds to its end when it
            // exists.
            using (var streamFile = File.AppendText(fullName))
            {
                streamFile.Write(content);
            }
        }

        public void DeleteFile(string fullName)
        {
            File.Delete(fullName);
        }

        public void DeleteDirectory(string fullName)
        {
            // The recursive flag removes all contents as well. A missing directory throws.
            Directory.Delete(fullName, recursive: true);
        }

        public void MoveDirectory(string originalFullName, string newFullName)
        {
            // A missing source is a silent no-op, not an error.
            if (Directory.Exists(originalFullName))
            {
                Directory.Move(originalFullName, newFullName);
            }
        }

        public void CopyDirectory(string originalFullName, string newFullName)
        {
            // Create missing directories
            var originalDirectoriesNames = Directory.GetDirectories(originalFullName, "*", global::System.IO.SearchOption.AllDirectories);

            foreach (var originalDirectoryName in originalDirectoriesNames)
            {
                // Mirrors each source subdirectory under the target by string replacement. For
                // example, with source C:\a and target C:\b, the path C:\a\x\y becomes C:\b\x\y.
                Directory.CreateDirectory(originalDirectoryName.Replace(originalFullName, newFullName));
            }

            // Copy all the files, overwriting existing ones.
            var originalFilesNames = Directory.GetFiles(originalFullName, "*.*", global::System.IO.SearchOption.AllDirectories);

            foreach (var originalFileName in originalFilesNames)
            {
                // Each file path is mapped by the same replacement, and existing target files are
                // overwritten.
                File.Copy(originalFileName, originalFileName.Replace(originalFullName, newFullName), overwrite: true);
            }
        }

        public void RenameFile(string originalFullName, string newFullName)
        {
            // A missing source file is a silent no-op.
            if (File.Exists(originalFullName))
            {
                File.Move(originalFullName, newFullName);
            }
        }

        public void CopyFile(string originalFullName, string newFullName)
        {
            // Without overwrite, File.Copy throws IOException when the target already exists.
            File.Copy(originalFullName, newFullName);
        }

        public void CopyFile(string originalFullName, string newFullName, bool overwrite)
        {
            File.Copy(originalFullName, newFullName, overwrite);
        }

        public void Save(string fullName, byte[] content)
        {
            File.WriteAllBytes(fullName, content);
        }

        public string[] GetFilePaths(string directoryPath, params string[] searchPatterns)
        {
            return GetFilePaths(directoryPath, SearchOption.TopDirectoryOnly, searchPatterns);
        }

        /// <summary>
        /// Results from several patterns are concatenated without removing duplicates, so "*.txt"
        /// together with "*.*" lists a.txt twice.
        /// </summary>
        public string[] GetFilePaths(string directoryPath, SearchOption searchOption, params string[] searchPatterns)
        {
            var directory = new DirectoryInfo(directoryPath);

            if (!directory.Exists)
            {
                return new string[0];
            }

            try
            {
                // This SearchOption is a separate type from System.IO.SearchOption. Any value
                // other than AllDirectories becomes TopDirectoryOnly.
                var targetSearchOption = searchOption == SearchOption.AllDirectories
                    ? global::System.IO.SearchOption.AllDirectories
                    : global::System.IO.SearchOption.TopDirectoryOnly;

                // EnumerateFiles is lazy, so ToArray runs inside the try block and errors raised
                // while enumerating also end in the empty result.
                return searchPatterns.SelectMany(pattern => directory.EnumerateFiles(pattern, targetSearchOption)).Where(info =>
                {
                    return !ContainsHiddenAttribute(info.Attributes);
                })
                .Select(info => info.FullName)
                .ToArray();
            }
            catch
            {
                return new string[0];
            }
        }

        public string[] GetDirectories(string directoryPath)
        {
            return Directory.GetDirectories(directoryPath);
        }

        public string[] GetDistinctPathsWithoutExtensions(string directoryPath, params string[] allExtensions)
        {
            // Searches the top directory only. For example, dir\a.txt and dir\a.bak collapse into
            // one entry, dir\a.
            return GetFilePaths(directoryPath, allExtensions).Select(GetPathWithoutExtension).Distinct().ToArray();
        }

        public bool DirectoryExists(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public void EnsureDirectoryExists(string directoryFullName)
        {
            // Goes through CreateDirectory, which first deletes a file that occupies the same
            // path.
            if (!DirectoryExists(directoryFullName))
            {
                CreateDirectory(directoryFullName);
            }
        }

        public DateTime GetDateModified(string fullName)
        {
            return File.GetLastWriteTime(fullName);
        }

        public void SetDateModified(string fullName, DateTime dateTime)
        {
            File.SetLastWriteTime(fullName, dateTime);
        }

        public Stream Create(string fileName)
        {
            // File.Create overwrites an existing file. The caller owns and must dispose the
            // returned stream.
            return File.Create(fileName);
        }

        public string CreateUniqueFileName(string originalPath)
        {
            var counter = 1;
            var existingFileName = originalPath;
            var originalFilenameWithoutExtension = Path.GetFileNameWithoutExtension(originalPath);
            var directoryName = Path.GetDirectoryName(originalPath);
            var extension = Path.GetExtension(originalPath);

            // Starts with the unchanged path and keeps trying numbered names until one does not
            // exist. Each try formats the next counter, starting at 1, into the "({0})" pattern
            // and keeps the original directory and extension.
            while (File.Exists(existingFileName))
            {
                var fileNameWithNumeration = originalFilenameWithoutExtension + "({0})".Format(counter++);
                existingFileName = Path.Combine(directoryName, fileNameWithNumeration + extension);
            }

            return existingFileName;
        }

        public void TryDeleteDirectory(string directoryFullName)
        {
            if (DirectoryExists(directoryFullName))
            {
                // Checks for existence first, then swallows any error from the delete itself.
                SafeExecute(() => Directory.Delete(directoryFullName, true));
            }
        }

        public void TryCleanDirectory(string directoryFullName)
        {
            // The create runs even when the delete failed, so a missing directory is still
            // created.
            SafeExecute(() => Directory.Delete(directoryFullName, true));
            SafeExecute(() => Directory.CreateDirectory(directoryFullName));
        }

        public void TryDeleteFile(string fullName)
        {
            SafeExecute(() => File.Delete(fullName));
        }

        public bool FileExists(string fullFilePath)
        {
            return File.Exists(fullFilePath);
        }

        public byte[] ReadAllBytes(string fullFileName)
        {
            return _readWriteFileService.ReadAllBytes(fullFileName);
        }

        public Task<byte[]> ReadAllBytesAsync(string path)
        {
            return _readWriteFileService.ReadAllBytesAsync(path);
        }

        public Task WriteAllBytesAsync(string fullFileName, byte[] bytes)
        {
            return _readWriteFileService.WriteAllBytesAsync(fullFileName, bytes);
        }

        public Stream OpenRead(string fullFileName)
        {
            return File.OpenRead(fullFileName);
        }

        public Stream CreateGZip(string fileName)
        {
            // Disposing the returned GZipStream also disposes the file stream from Create.
            return new GZipStream(Create(fileName), CompressionMode.Compress);
        }

        public Stream OpenReadGZip(string fullFileName)
        {
            return new GZipStream(OpenRead(fullFileName), CompressionMode.Decompress);
        }

        public bool IsFileHidden(string fullPath)
        {
            // File.GetAttributes throws for a path that does not exist.
            return ContainsHiddenAttribute(File.GetAttributes(fullPath));
        }

        public string ReadAllText(string fullPath)
        {
            return File.ReadAllText(fullPath);
        }

        public global::System.Collections.Generic.IEnumerable<string> ReadLines(string fullPath)
        {
            // Lines are read lazily, and the file stays open until enumeration finishes.
            return File.ReadLines(fullPath);
        }

        public bool IsDirectoryEmpty(string directoryFullName)
        {
            // Both files and subdirectories count, hidden ones included.
            return !Directory.EnumerateFileSystemEntries(directoryFullName).Any();
        }

        public string GetRelativePathIfPossible(string absolutePath, string basePath)
        {
            var baseUri = new Uri(basePath);
            var absoluteUri = new Uri(absolutePath);

            // A base path without a trailing separator is treated as a file. For example,
            // C:\a\b\c.txt relative to C:\a\ is b/c.txt, but relative to C:\a it is a/b/c.txt.
            var relativeUri = baseUri.MakeRelativeUri(absoluteUri);
            if (relativeUri.IsAbsoluteUri)
            {
                // If Uri cannot express the target relative to the base, the input path is
                // returned unchanged.
                return absolutePath;
            }

            // Unescaping turns sequences such as %20 back into spaces before '/' becomes the
            // platform separator.
            var relativeFilePath = Uri.UnescapeDataString(relativeUri.ToString()).Replace('/', Path.DirectorySeparatorChar);

            return relativeFilePath;
        }

        public string Combine(params string[] paths)
        {
            return Path.Combine(paths);
        }

        public string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        public string EncodeFileName(string fileName)
        {
            // The string "\0" acts as a char sequence, so only the null character is left out of
            // the replacement.
            foreach (var invalidFileNameChar in Path.GetInvalidFileNameChars().Except("\0"))
            {
                // Each invalid character becomes '%' followed by its code as three decimal digits.
                // For example, ':' (58) becomes %058.
                fileName = fileName.Replace(invalidFileNameChar.ToString(), string.Format("%{0:D3}", (byte)invalidFileNameChar));
            }

            return fileName;
        }

        public DateTime GetDirectoryDateModified(string directoryPath)
        {
            var directoryInfo = new DirectoryInfo(directoryPath);

            // Searches every file in the whole tree and takes the one with the latest
            // LastWriteTime.
            var lastChangedFileInfo = directoryInfo.GetFiles("*.*", global::System.IO.SearchOption.AllDirectories).OrderByDescending(fileInfo => fileInfo.LastWriteTime).FirstOrDefault();

            // The result is the later of the directory's own write time and its newest file's
            // write time.
            if (lastChangedFileInfo != null && lastChangedFileInfo.LastWriteTime > directoryInfo.LastWriteTime)
            {
                return lastChangedFileInfo.LastWriteTime;
            }

            return directoryInfo.LastWriteTime;
        }

        public long GetDirectorySize(string location)
        {
            long size = 0;

            // A missing location contributes 0, which also ends the recursion on a path that
            // disappeared.
            if (!DirectoryExists(location))
            {
                return size;
            }

            var directories = GetDirectories(location);
            foreach (var directory in directories)
            {
                size += GetDirectorySize(directory);
            }

            // Only files that GetFilePaths returns are counted, so hidden files and directories
            // that fail to list add nothing.
            var files = GetFilePaths(location, "*.*");
            foreach (var file in files)
            {
                if (FileExists(file))
                {
                    size += new FileInfo(file).Length;
                }
            }

            return size;
        }

        private static void CreateDirectory(string directoryFullName)
        {
            // Deletes a file that occupies the target path so the directory can be created in its
            // place.
            if (File.Exists(directoryFullName))
            {
                File.Delete(directoryFullName);
            }

            Directory.CreateDirectory(directoryFullName);
        }

        /// <summary>
        /// Catches every exception, not only access errors.
        /// </summary>
        private static void SafeExecute(Action actionToExecute)
        {
            try
            {
                actionToExecute();
            }
            catch
            {
                // handle exceptions such as "access denied" silently
            }
        }

        /// <summary>
        /// A lambda that returns a value, such as Directory.CreateDirectory, binds to this
        /// overload, and its result is discarded.
        /// </summary>
        private static void SafeExecute<T>(Func<T> funcToExecute)
        {
            try
            {
                funcToExecute();
            }
            catch
            {
                // handle exceptions such as "access denied" silently
            }
        }

        private static bool ContainsHiddenAttribute(FileAttributes fileAttributes)
        {
            // Bitwise test: true whenever the Hidden flag is set, whatever other flags are
            // present.
            return (fileAttributes & FileAttributes.Hidden) > 0;
        }

        public static string GetPathWithoutExtension(string fullPath)
        {
            // Drops only the last extension. For example, C:\d\a.tar.gz gives C:\d\a.tar.
            return Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath));
        }
    }
}
