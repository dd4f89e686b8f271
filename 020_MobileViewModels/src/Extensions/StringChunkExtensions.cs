using System.Collections.Generic;

namespace Mobile.ViewModels.Extensions
{
    public static class StringChunkExtensions
    {
        /// <summary>
        /// Splits the text into pieces of at most maxLength characters, breaking after the last
        /// separator that fits (the separator itself is dropped) and cutting hard only where a
        /// piece has none. A text that fits, the empty one included, is one piece; null gives none.
        /// </summary>
        public static IEnumerable<string> ChunksUpto(this string text, int maxLength, char separator)
        {
            if (text == null)
                yield break;

            var start = 0;
            while (text.Length - start > maxLength)
            {
                var separatorIndex = text.LastIndexOf(separator, start + maxLength - 1, maxLength);
                if (separatorIndex > start)
                {
                    yield return text.Substring(start, separatorIndex - start);
                    start = separatorIndex + 1;
                }
                else
                {
                    yield return text.Substring(start, maxLength);
                    start += maxLength;
                }
            }

            if (start == 0 || start < text.Length)
                yield return text.Substring(start);
        }
    }
}
