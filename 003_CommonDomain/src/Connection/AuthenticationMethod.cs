namespace Common.Domain.Connection
{
    /// <summary>
    /// Auto picks the method; PellaRo logs in through the identity server.
    /// </summary>
    public enum AuthenticationMethod
    {
        Auto,
        Password,
        PellaRo
    }
}
