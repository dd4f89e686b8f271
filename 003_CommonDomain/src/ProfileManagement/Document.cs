namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// A verification document the client uploads to the profile. The type names the document kind
    /// whose preference keys IProfileKeysProvider gives.
    /// </summary>
    public class Document
    {
    }
}
