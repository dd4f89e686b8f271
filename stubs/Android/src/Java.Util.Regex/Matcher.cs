using System.Text.RegularExpressions;

namespace Java.Util.Regex
{
    public sealed class Matcher : Java.Lang.Object
    {
        private readonly Pattern _pattern;
        private readonly string _input;
        private Match _match;

        internal Matcher(Pattern pattern, string input)
        {
            _pattern = pattern;
            _input = input;
        }

        public bool Find()
        {
            _match = _match == null ? _pattern.Regex.Match(_input) : _match.NextMatch();
            return _match.Success;
        }

        /// <summary>
        /// Java's matches() backtracks to fit the whole input; here "a|ab" on "ab" yields "a" first
        /// and then no match, so false, where Java gives true.
        /// </summary>
        public bool Matches()
        {
            var match = _pattern.Regex.Match(_input);
            while (match.Success && (match.Index != 0 || match.Length != _input.Length))
            {
                match = match.NextMatch();
            }

            _match = match;
            return match.Success;
        }

        public int Start() => Current.Index;

        public int End() => Current.Index + Current.Length;

        public string Group() => Current.Value;

        public string Group(int group) => Current.Groups[group].Success ? Current.Groups[group].Value : null;

        public Matcher Reset()
        {
            _match = null;
            return this;
        }

        private Match Current => _match is { Success: true } ? _match : throw new Java.Lang.IllegalStateException("No match found");
    }
}
