using System.Collections;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// Collects the fields of a protobuf object for the log; each call returns the builder so
    /// calls chain.
    /// </summary>
    public interface IProtoLogBuilder
    {
        IProtoLogBuilder Property<T>(T value, string name);

        /// <summary>
        /// For optional fields: isSet tells a value that was sent from an absent one.
        /// </summary>
        IProtoLogBuilder Property<T>(T value, bool isSet, string name);

        IProtoLogBuilder ListProperty(IEnumerable list, string name, ListPropertyOptions options = ListPropertyOptions.Default);
    }
}
