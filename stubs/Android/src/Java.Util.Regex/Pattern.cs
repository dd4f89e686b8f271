using System.Text.RegularExpressions;

namespace Java.Util.Regex
{
    /// <summary>A compiled regular expression (Java syntax as far as .NET shares it).</summary>
    public sealed class Pattern : Java.Lang.Object
    {
        public const int CaseInsensitive = 2;
        public const int Multiline = 8;

        private readonly string _pattern;
        private readonly int _flags;

        private Pattern(string pattern, int flags)
        {
            _pattern = pattern;
            _flags = flags;
            // Only CaseInsensitive and Multiline become .NET options; other Java flags such as
            // DOTALL are kept by Flags() but have no effect on matching.
            Regex = new System.Text.RegularExpressions.Regex(pattern,
                ((flags & CaseInsensitive) != 0 ? RegexOptions.IgnoreCase : RegexOptions.None) | ((flags & Multiline) != 0 ? RegexOptions.Multiline : RegexOptions.None));
        }

        /// <summary>The .NET expression this pattern runs as.</summary>
        public System.Text.RegularExpressions.Regex Regex { get; }

        public static Pattern Compile(string regex) => new Pattern(regex, 0);

        public static Pattern Compile(string regex, int flags) => new Pattern(regex, flags);

        public static bool Matches(string regex, string input) => Compile(regex).Matcher(input).Matches();

        public string PatternString() => _pattern;

        public int Flags() => _flags;

        public Matcher Matcher(string input) => new Matcher(this, input ?? string.Empty);

        public Matcher Matcher(Java.Lang.ICharSequence input) => Matcher(input?.ToString());

        public override string ToString() => _pattern;
    }
}
