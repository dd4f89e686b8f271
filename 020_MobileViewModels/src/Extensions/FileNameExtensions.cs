/*
 * String helpers for file names: they take the extension without its dot, take the name without
 * its extension, and test whether the extension is in a fixed set of image types.
 */
using System;
using System.IO;
using System.Linq;

namespace Mobile.ViewModels.Extensions
{
    public static class FileNameExtensions
    {
        private static readonly string[] _imageExtensions = new string[]
            {"png", "jpeg", "jpg", "jpe", "gif", "bmp"};

        public static string GetExtensionWithoutDot(this string fileName)
        {
            return Path.GetExtension(fileName).Replace(".", String.Empty);
        }

        public static string GetFileNameWithoutExtension(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static bool IsImage(this string fileName)
        {
            // Lowercasing makes the check case-insensitive, so "photo.JPG" gives "jpg" and
            // matches, while a name with no extension gives an empty string and does not match.
            var extension = fileName.GetExtensionWithoutDot().ToLower();

            return _imageExtensions.Contains(extension);
        }
    }
}
