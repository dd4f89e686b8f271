using System.Runtime.Serialization;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    /// <summary>
    /// Range bounds arrive as strings and are parsed to long by the validator and the converter.
    /// </summary>
    [DataContract]
    public class JsonProxyEnvironment
    {
        [DataMember(Name = "env_type")]
        public string? EnvironmentType { get; set; }

        [DataMember(Name = "env_name")]
        public string? EnvironmentName { get; set; }

        [DataMember(Name = "range_start")]
        public string? RangeStart { get; set; }

        [DataMember(Name = "range_end")]
        public string? RangeEnd { get; set; }
    }
}
