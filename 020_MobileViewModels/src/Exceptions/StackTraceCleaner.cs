using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mobile.ViewModels.Exceptions
{
    /// <summary>
    /// Keeps only what identifies the failing code: the method of each frame. File paths, line
    /// numbers and IL offsets are dropped, because they differ between builds of the same code, and
    /// the trace is cut after MaxFrameCount frames.
    /// </summary>
    public class StackTraceCleaner : IStackTraceCleaner
    {
        private const int MaxFrameCount = 10;

        private static readonly Regex _fileAndLine = new Regex(@"\s+in\s+.*$", RegexOptions.Compiled);
        private static readonly Regex _ilOffset = new Regex(@"\s*\[0x[0-9a-fA-F]+\]", RegexOptions.Compiled);
        private static readonly Regex _whitespace = new Regex(@"\s+", RegexOptions.Compiled);

        public string ClearAndCut(string exceptionStackTrace)
        {
            if (string.IsNullOrWhiteSpace(exceptionStackTrace))
            {
                return string.Empty;
            }

            var frames = exceptionStackTrace
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(CleanFrame)
                .Where(frame => frame.Length > 0)
                .Take(MaxFrameCount);

            return string.Join(Environment.NewLine, frames);
        }

        private static string CleanFrame(string frame)
        {
            var cleaned = _fileAndLine.Replace(frame, string.Empty);
            cleaned = _ilOffset.Replace(cleaned, string.Empty);
            return _whitespace.Replace(cleaned, " ").Trim();
        }
    }
}
