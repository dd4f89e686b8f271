/*
 * Makes a mutex name from a path by replacing volume and directory separators with '_'; on
 * Windows, C:\a/b gives C__a_b.
 */
using System.IO;

namespace Core.Framework.Extension.Extensions {
    public static class MutexExtensions {
        public static string ToMutexName(this string path) {
            return path
                .Replace(Path.VolumeSeparatorChar, '_')
                .Replace(Path.DirectorySeparatorChar, '_')
                .Replace(Path.AltDirectorySeparatorChar, '_');
        }
    }
}
