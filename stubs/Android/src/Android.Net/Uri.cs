namespace Android.Net
{
    /// <summary>An immutable URI reference: scheme, authority, path, query and fragment, as parsed from its text.</summary>
    public sealed class Uri : Java.Lang.Object, Android.OS.IParcelable, IComparable<Uri>
    {
        public static readonly Uri Empty = new Uri(string.Empty);

        private readonly string _text;

        private Uri(string text)
        {
            _text = text ?? string.Empty;
            var rest = _text;
            var hash = rest.IndexOf('#');
            if (hash >= 0)
            {
                Fragment = rest.Substring(hash + 1);
                rest = rest.Substring(0, hash);
            }

            var colon = rest.IndexOf(':');
            var slash = rest.IndexOf('/');
            if (colon > 0 && (slash < 0 || colon < slash))
            {
                Scheme = rest.Substring(0, colon);
                rest = rest.Substring(colon + 1);
            }

            SchemeSpecificPart = rest;
            var question = rest.IndexOf('?');
            if (question >= 0)
            {
                Query = rest.Substring(question + 1);
                rest = rest.Substring(0, question);
            }

            IsHierarchical = Scheme == null || rest.StartsWith("/", StringComparison.Ordinal);
            if (rest.StartsWith("//", StringComparison.Ordinal))
            {
                var end = rest.IndexOf('/', 2);
                Authority = end < 0 ? rest.Substring(2) : rest.Substring(2, end - 2);
                rest = end < 0 ? string.Empty : rest.Substring(end);
            }

            Path = IsHierarchical ? rest : null;
            if (!IsHierarchical)
            {
                Query = null;
            }
        }

        public string Scheme { get; }

        public string SchemeSpecificPart { get; }

        public string Authority { get; }

        /// <summary>
        /// Path, Authority, Query and Fragment keep their percent escapes and so equal their
        /// Encoded forms, whereas Android decodes them, turning "a%20b" into "a b".
        /// </summary>
        public string Path { get; }

        public string Query { get; }

        public string Fragment { get; }

        public bool IsHierarchical { get; }

        public bool IsOpaque => !IsHierarchical;

        public bool IsAbsolute => Scheme != null;

        public bool IsRelative => Scheme == null;

        public string Host
        {
            get
            {
                if (Authority == null)
                {
                    return null;
                }

                var host = Authority.Substring(Authority.LastIndexOf('@') + 1);
                var port = host.LastIndexOf(':');
                return port >= 0 && !host.EndsWith("]", StringComparison.Ordinal) ? host.Substring(0, port) : host;
            }
        }

        public int Port
        {
            get
            {
                var host = Authority?.Substring(Authority.LastIndexOf('@') + 1);
                var colon = host?.LastIndexOf(':') ?? -1;
                return colon >= 0 && int.TryParse(host.Substring(colon + 1), out var port) ? port : -1;
            }
        }

        public IList<string> PathSegments =>
            (Path ?? string.Empty).Split('/', StringSplitOptions.RemoveEmptyEntries).Select(System.Uri.UnescapeDataString).ToList();

        public string LastPathSegment => PathSegments.LastOrDefault();

        public string EncodedPath => Path;

        public string EncodedQuery => Query;

        public ICollection<string> QueryParameterNames =>
            QueryPairs().Select(p => p.Key).Distinct().ToList();

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new Java.Lang.NullPointerException("uriString"));

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp) + (fragment == null ? string.Empty : "#" + fragment));

        public static Uri WithAppendedPath(Uri baseUri, string pathSegment) =>
            new Uri(baseUri._text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(pathSegment));

        /// <summary>
        /// A null key or an opaque URI gives null here, whereas Android throws NullPointerException
        /// or UnsupportedOperationException.
        /// </summary>
        public string GetQueryParameter(string key) =>
            QueryPairs().Where(p => p.Key == key).Select(p => p.Value).FirstOrDefault();

        public IList<string> GetQueryParameters(string key) =>
            QueryPairs().Where(p => p.Key == key).Select(p => p.Value).ToList();

        public int CompareTo(Uri other) => string.CompareOrdinal(_text, other?._text);

        public override bool Equals(object obj) => obj is Uri other && other._text == _text;

        public override int GetHashCode() => _text.GetHashCode();

        public override string ToString() => _text;

        private IEnumerable<KeyValuePair<string, string>> QueryPairs() =>
            (Query ?? string.Empty).Split('&', StringSplitOptions.RemoveEmptyEntries)
                                   .Select(p => p.Split('=', 2))
                                   .Select(p => new KeyValuePair<string, string>(
                                       System.Uri.UnescapeDataString(p[0].Replace('+', ' ')),
                                       p.Length > 1 ? System.Uri.UnescapeDataString(p[1].Replace('+', ' ')) : string.Empty));
    }
}
