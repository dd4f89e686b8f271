namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The answer to any sign-in request (password, token or ELRONEX): the user's profile and the
    /// tokens for the next sign-in.
    /// </summary>
    public interface IProtoCHAuthPellaroRes
    {
        ProtoCHPellaroProfile Profile { get; }

        string AuthToken { get; }

        string OneTimeAuthToken { get; }

        string ReconnectToken { get; }
    }
}
