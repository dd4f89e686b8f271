namespace Android.Views
{
    /// <summary>"center_vertical|end" and the like, as written in layout files.</summary>
    internal static class GravityParser
    {
        public static GravityFlags Parse(string value, GravityFlags fallback)
        {
            if (string.IsNullOrEmpty(value))
                return fallback;
            GravityFlags result = 0;
            foreach (var part in value.Split('|', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
            {
                var name = part.Replace("_", string.Empty);
                // Unknown names are skipped; Android's resource compiler rejects such a layout.
                if (Enum.TryParse<GravityFlags>(name, true, out var flag))
                    result |= flag;
            }
            return result;
        }
    }
}
