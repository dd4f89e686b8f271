/*
 * Keeps integration switches and context by key; a repeated key overwrites, setters chain.
 */
namespace Com.Segment.Analytics
{
    /// <summary>Per-call options: which integrations get the call, and extra context.</summary>
    public sealed class Options : Java.Lang.Object
    {
        private readonly Dictionary<string, bool> _integrations = new Dictionary<string, bool>();
        private readonly Dictionary<string, object> _context = new Dictionary<string, object>();

        public IReadOnlyDictionary<string, bool> Integrations => _integrations;

        public IReadOnlyDictionary<string, object> Context => _context;

        public Options SetIntegration(string integrationKey, bool enabled)
        {
            _integrations[integrationKey] = enabled;
            return this;
        }

        public Options PutContext(string key, object value)
        {
            _context[key] = value;
            return this;
        }
    }
}
