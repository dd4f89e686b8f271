namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement;

/// <summary>
///     Translates protobuf PELLARO's kyc's document content, which is base64 string, and domain content, which is byte
///     array
/// </summary>
public interface IDocumentContentTranslator
{
    string ToProto(byte[] content);
    /// <summary>
    /// Returns false when the string is not valid base64.
    /// </summary>
    bool TryTranslateToDomain(string base64String, out byte[] bytesContent);
}
