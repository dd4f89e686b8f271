/*
 * Defines a protobuf-net message holding an identified name/value entry with a creation timestamp,
 * serialized under field numbers 1 to 4.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract()]
  public class ProtoCHPreferenceListEntry : IExtensible
  {
    /// <summary>
    /// Keeps unrecognized fields read during deserialization so they are written back on
    /// reserialization; the accessor creates it only when createIfMissing is true.
    /// </summary>
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// IsRequired makes protobuf-net write each of these fields even when it holds its default
    /// value.
    /// </summary>
    [ProtoMember(1, Name = @"entryId", IsRequired = true)]
    public long EntryId { get; set; }

    [ProtoMember(2, Name = @"name", IsRequired = true)]
    public string Name { get; set; }

    [ProtoMember(3, Name = @"value", IsRequired = true)]
    public string Value { get; set; }
    
    [ProtoMember(4, Name = @"utcCreateTimestamp", IsRequired = true)]
    public long UtcCreateTimestamp { get; set; }

  }
}
