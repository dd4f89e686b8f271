namespace Java.IO
{
    /// <summary>A path on the local file system.</summary>
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname ?? throw new Java.Lang.NullPointerException("pathname");
        }

        public File(File parent, string child)
            : this(System.IO.Path.Combine(parent?.Path ?? string.Empty, child))
        {
        }

        public File(string parent, string child)
            : this(System.IO.Path.Combine(parent ?? string.Empty, child))
        {
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        /// <summary>
        /// Unlike Java, symbolic links are not resolved; only "." and ".." are removed.
        /// </summary>
        public string CanonicalPath => AbsolutePath;

        public string Name => System.IO.Path.GetFileName(Path.TrimEnd('/', '\\'));

        public string Parent => System.IO.Path.GetDirectoryName(Path);

        public File ParentFile => Parent == null ? null : new File(Parent);

        public bool IsDirectory => Directory.Exists(Path);

        public bool IsFile => System.IO.File.Exists(Path);

        public bool Exists() => IsDirectory || IsFile;

        public long Length() => IsFile ? new FileInfo(Path).Length : 0;

        public long LastModified() => Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(Path)).ToUnixTimeMilliseconds() : 0;

        /// <summary>
        /// CreateDirectory also creates missing parents, so Mkdir succeeds where Java's would
        /// return false.
        /// </summary>
        public bool Mkdir()
        {
            if (Exists())
            {
                return false;
            }

            Directory.CreateDirectory(Path);
            return true;
        }

        public bool Mkdirs() => Mkdir();

        public bool Delete()
        {
            if (IsFile)
            {
                System.IO.File.Delete(Path);
                return true;
            }

            if (IsDirectory && !Directory.EnumerateFileSystemEntries(Path).Any())
            {
                Directory.Delete(Path);
                return true;
            }

            return false;
        }

        public bool CreateNewFile()
        {
            if (Exists())
            {
                return false;
            }

            System.IO.File.WriteAllBytes(Path, Array.Empty<byte>());
            return true;
        }

        public File[] ListFiles() => IsDirectory ? Directory.GetFileSystemEntries(Path).Select(p => new File(p)).ToArray() : null;

        public string[] List() => IsDirectory ? Directory.GetFileSystemEntries(Path).Select(System.IO.Path.GetFileName).ToArray() : null;

        public override bool Equals(object obj) => obj is File f && f.Path == Path;

        public override int GetHashCode() => Path.GetHashCode();

        public override string ToString() => Path;
    }
}
